/*
 * Builds the controls of the ibo11ch About box: a white header with icon, name and subtitle, a
 * panel with the licence text and four spare labels, and the Web site and OK buttons. The link and
 * the Web site button are wired to handlers named a, and OK is wired to b. The method reads p
 * while it builds, so p has to be set before it runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace nsoftware.core
{
	/// <summary>
	/// Layout of the About box: the licence text (p; a note when there is none), a link to the
	/// product page, a button to the web site (trial, purchase or about page, chosen from p) and
	/// an OK button.
	/// </summary>
	internal partial class ibo11ch
	{
		private void a()
		{
			this.o = new System.ComponentModel.Container();
			this.l = new Panel();
			this.m = new Panel();
			this.n = new PictureBox();
			this.rj = new Label();
			this.rk = new Label();
			this.f = new Label();
			this.g = new Label();
			this.h = new Label();
			this.i = new Label();
			this.j = new Label();
			this.k = new Label();
			this.c = new LinkLabel();
			this.d = new Button();
			this.e = new Button();
			// Layout is held until every control is placed; ResumeLayout(false) at the end lets it
			// resume without forcing an immediate layout pass.
			this.SuspendLayout();

			this.l.Dock = DockStyle.Top;
			this.l.Height = 56;
			this.l.BackColor = Color.White;
			this.n.Location = new Point(12, 12);
			this.n.Size = new Size(32, 32);
			this.rj.Location = new Point(56, 10);
			this.rj.Size = new Size(360, 20);
			this.rj.Font = new Font(this.Font, FontStyle.Bold);
			this.rj.Text = "IBizOFX";
			this.rk.Location = new Point(56, 30);
			this.rk.Size = new Size(360, 18);
			this.rk.Text = "OFX components";
			this.l.Controls.Add(this.n);
			this.l.Controls.Add(this.rj);
			this.l.Controls.Add(this.rk);

			this.m.Location = new Point(0, 56);
			this.m.Size = new Size(430, 150);
			this.f.Location = new Point(12, 8);
			this.f.Size = new Size(400, 18);
			this.f.Text = "License:";
			this.g.Location = new Point(12, 28);
			this.g.Size = new Size(400, 48);
			// The text is read once here, so a later change to p does not update the label.
			this.g.Text = this.p == null ? "No license was found." : this.p;
			this.h.Location = new Point(12, 80);
			this.h.Size = new Size(400, 18);
			this.i.Location = new Point(12, 98);
			this.i.Size = new Size(400, 18);
			this.j.Location = new Point(12, 116);
			this.j.Size = new Size(400, 18);
			this.k.Location = new Point(12, 134);
			this.k.Size = new Size(400, 18);
			// The link has the same place and size as h: (12, 80), 400 by 18.
			this.c.Location = new Point(12, 80);
			this.c.Size = new Size(400, 18);
			this.c.Text = "Product page";
			this.c.LinkClicked += new LinkLabelLinkClickedEventHandler(this.a);
			this.m.Controls.Add(this.f);
			this.m.Controls.Add(this.g);
			this.m.Controls.Add(this.c);
			this.m.Controls.Add(this.h);
			this.m.Controls.Add(this.i);
			this.m.Controls.Add(this.j);
			this.m.Controls.Add(this.k);

			this.e.Location = new Point(224, 214);
			this.e.Size = new Size(96, 26);
			this.e.Text = "Web site";
			this.e.Click += new EventHandler(this.a);
			this.d.Location = new Point(326, 214);
			this.d.Size = new Size(90, 26);
			this.d.Text = "OK";
			this.d.DialogResult = DialogResult.OK;
			this.d.Click += new EventHandler(this.b);

			// OK is both the accept and the cancel button, so Enter and Esc both close the box
			// with DialogResult.OK.
			this.AcceptButton = this.d;
			this.CancelButton = this.d;
			this.ClientSize = new Size(430, 252);
			this.Controls.Add(this.l);
			this.Controls.Add(this.m);
			this.Controls.Add(this.e);
			this.Controls.Add(this.d);
			// A fixed dialog border with no maximise or minimise box keeps the 430 by 252 client
			// area at the size the positions above were set for.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Text = "About IBizOFX";
			this.ResumeLayout(false);
		}
	}
}
