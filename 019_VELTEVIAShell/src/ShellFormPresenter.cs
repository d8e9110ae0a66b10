/*
 * Keeps the shell window's title in step with the licensing state and passes the form's closing on
 * as a globally published event. Once the view is attached, OnViewSet hooks FormClosing and sets a
 * base title. TitleUpdate events then rebuild the whole title from the formatted text. Changes to
 * the evaluation state only add the trial prefix to the current title, or strip it off.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common;
using VELTEVIA.Shell.Resources;

namespace VELTEVIA.Shell
{
	public class ShellFormPresenter : Presenter<ShellForm>
	{
		private const string EvaluationTitlePrefix = "TRIAL MODE : ";

		[EventPublication("MainShellClosing", PublicationScope.Global)]
		public event EventHandler<FormClosingEventArgs> MainShellClosing;

		public ShellFormPresenter()
		{
			Licensing.IsEvaluationChanged +=new EventHandler(Licensing_IsEvaluationChanged);
		}

		private void Licensing_IsEvaluationChanged(object sender, EventArgs e)
		{
			if (Licensing.IsEvaluation)
			{
				// Checking first keeps the prefix from being added twice when the licensing event
				// fires more than once.
				if (!this.View.Text.StartsWith(EvaluationTitlePrefix))
				{
					this.View.Text = EvaluationTitlePrefix + this.View.Text;;
				}
			}
			else if(this.View.Text.StartsWith(EvaluationTitlePrefix))
			{
				// For example, "TRIAL MODE : Orders" becomes "Orders", while a title that is only
				// the prefix becomes empty.
				if(this.View.Text.Length > EvaluationTitlePrefix.Length)
				{
					this.View.Text = this.View.Text.Substring(EvaluationTitlePrefix.Length);
				}
				else
					this.View.Text = "";
			}
		}

		protected override void OnViewSet()
		{
			base.OnViewSet();

			this.View.FormClosing +=new FormClosingEventHandler(View_FormClosing);
			this.View.Text = SR.TitleFormatString("");
		}

		[EventSubscription("TitleUpdate", ThreadOption.UserInterface)]
		public void TitleUpdateHandler(object sender, EventArgs<String> e)
		{
			String titlePrefix = "";
			if (Licensing.IsEvaluation)
			{
				titlePrefix += EvaluationTitlePrefix;
			}
			// The title is rebuilt from the event data each time, so the prefix reflects the
			// evaluation state at the moment of the update.
			this.View.Text = titlePrefix + SR.TitleFormatString(e.Data);
		}

		private void View_FormClosing(object sender, FormClosingEventArgs e)
		{
			OnMainShellClosing(e);
		}

		protected virtual void OnMainShellClosing(FormClosingEventArgs eventArgs)
		{
			// A null delegate means nothing has subscribed, so the close goes unannounced.
			if (MainShellClosing != null)
				MainShellClosing(this, eventArgs);
		}


	}
}
