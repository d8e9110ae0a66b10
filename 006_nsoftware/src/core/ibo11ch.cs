/*
 * A Windows form that shows a license message (p). Its handlers open web pages whose paths include
 * the code in q; b closes the form. When p is null, the opened page carries this machine's node
 * from ibo11aq.a(). A message containing "EXPIRED" opens a purchase page instead.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace nsoftware.core
{
	internal partial class ibo11ch: Form
	{
		public ibo11ch(string message)
		{
			this.p = message;
			this.a();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (object) this.o != null) {
				this.o.Dispose();
			}
			base.Dispose(disposing);
		}

		private void a(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// TopMost is cleared first so the browser window can come in front of this form.
			base.TopMost = false;
			String url = "http://www.nsoftware.com/?abouturl-BO" + ibo11ch.q + "1A";
			System.Diagnostics.Process.Start(url);
		}

		private void b(object sender, EventArgs e)
		{
			base.Close();
		}

		private void a(object sender, EventArgs e)
		{
			base.TopMost = false;
			String url = "http://www.nsoftware.com/";
			if (this.p == null)
			{
				url = j2cs.ibo11n.a(j2cs.ibo11n.a(j2cs.ibo11n.a(url), j2cs.ibo11n.a(j2cs.ibo11n.a("lic/?a=itrial&prod=BO" + ibo11ch.q + "1A&nodeid="), ibo11aq.a())));
			}
			else if (this.p.IndexOf("EXPIRED") != -1)
			{
				url = url + "buy/?part=BO" + ibo11ch.q + "-1A&lic";
			}
			else
			{
				url = url + "?about-BO" + ibo11ch.q + "1A&lic";
			}
			System.Diagnostics.Process.Start(url);
		}

		private Label rj;

		private Label rk;

		private LinkLabel c;

		private Button d;

		private Button e;

		private Label f;

		private Label g;

		private Label h;

		private Label i;

		private Label j;

		private Label k;

		private Panel l;

		private Panel m;

		private PictureBox n;

		/// <summary>
		/// Message text; null selects the node-carrying page in the button handler.
		/// </summary>
		private string p;

		private System.ComponentModel.Container o = null;

		private static string q = "N";
	}
}
