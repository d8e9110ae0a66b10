/*
 * Shows a published notification's URL as a link in a fixed dialog. Clicking the link opens that
 * URL in the browser. If the box is checked when the form closes, however it is closed, the
 * notification's ID is stored as LastIgnoredNotification in the settings service.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelberia.Utilities;
using VELTEVIA.Common;

namespace VELTEVIA.Shell
{
	/// <summary>
	/// Tells the user about a notification the update server published, in the size it gives: its
	/// page opens in the browser, and the user can choose not to see it again.
	/// </summary>
	public class NotificationForm : Form
	{
		private readonly NotificationInfo info;
		private readonly BaseSettingsService settingsService;
		private LinkLabel linkNotification;
		private CheckBox checkBoxDontShowAgain;
		private Button buttonClose;

		public NotificationForm(NotificationInfo info, BaseSettingsService settingsService)
		{
			this.info = info;
			this.settingsService = settingsService;
			InitializeComponent();
			this.linkNotification.Text = info.notificationUrl.ToString();
			// Set after InitializeComponent so the published size replaces the designed 424 by
			// 125; the anchors keep the check box and the Close button at the bottom edge.
			this.ClientSize = info.notificationSize;
		}

		private void InitializeComponent()
		{
			this.ClientSize = new Size(424, 125);
			this.linkNotification = new LinkLabel { Name = "linkNotification", Location = new Point(12, 12), Size = new Size(400, 40), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
			this.linkNotification.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkNotification_LinkClicked);
			this.checkBoxDontShowAgain = new CheckBox { Name = "checkBoxDontShowAgain", Text = "Don't show this notification again", Location = new Point(12, 60), Size = new Size(300, 20), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
			this.buttonClose = new Button { Name = "buttonClose", Text = "Close", DialogResult = DialogResult.OK, Location = new Point(337, 90), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			this.Controls.AddRange(new Control[] { this.linkNotification, this.checkBoxDontShowAgain, this.buttonClose });
			this.AcceptButton = this.buttonClose;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "VELTEVIA Pro";
			this.FormClosed += new FormClosedEventHandler(this.NotificationForm_FormClosed);
		}

		private void linkNotification_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			WebUtilities.OpenUrlInBrowser(this.info.notificationUrl.ToString());
		}

		private void NotificationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (this.checkBoxDontShowAgain.Checked)
			{
				this.settingsService.LastIgnoredNotification = this.info.notificationID;
			}
		}
	}
}
