using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace VELTEVIA.Common.UI.Forms
{
    /// <summary>
    /// The splash screen shown while the program starts. It runs its own message loop on a
    /// separate thread (ShowDialog there); other threads queue status texts with
    /// <see cref="EnqueueStatusText"/> and let it close with <see cref="AllowToClose"/>. Each text
    /// stays up for at least its minimum time, and the form closes once it may and every queued
    /// text has been shown.
    /// </summary>
    public class SplashForm : Form
    {
        #region Fields (7)

        private readonly object syncRoot = new object();
        private readonly Queue<SplashStatusTextItem> statusTexts = new Queue<SplashStatusTextItem>();
        private readonly ManualResetEvent splashClosedWaitHandle = new ManualResetEvent(false);
        private readonly Label statusLabel;
        private readonly System.Windows.Forms.Timer statusTimer;
        private DateTime currentTextShownUntil = DateTime.MinValue;
        private volatile bool allowedToClose;

        #endregion Fields

        #region Constructors (1)

        public SplashForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(480, 300);

            this.statusLabel = new Label();
            this.statusLabel.Dock = DockStyle.Bottom;
            this.statusLabel.BackColor = Color.Transparent;
            this.statusLabel.Height = 20;
            this.Controls.Add(this.statusLabel);

            this.statusTimer = new System.Windows.Forms.Timer();
            this.statusTimer.Interval = 25;
            this.statusTimer.Tick += new EventHandler(this.statusTimer_Tick);
        }

        #endregion Constructors

        #region Properties (2)

        /// <summary>
        /// The picture the splash shows; the form takes its size.
        /// </summary>
        public Image SplashImage
        {
            get { return this.BackgroundImage; }
            set
            {
                this.BackgroundImage = value;
                if (value != null)
                {
                    this.ClientSize = value.Size;
                }
            }
        }

        /// <summary>
        /// Set once the splash form has closed.
        /// </summary>
        public WaitHandle SplashClosedWaitHandle
        {
            get { return this.splashClosedWaitHandle; }
        }

        #endregion Properties

        #region Methods (6)

        /// <summary>
        /// Queues a status text to show for at least <paramref name="minimumMillisecondsDisplayed"/>.
        /// Safe to call from any thread.
        /// </summary>
        public void EnqueueStatusText(string text, int minimumMillisecondsDisplayed)
        {
            lock (this.syncRoot)
            {
                this.statusTexts.Enqueue(new SplashStatusTextItem(text, TimeSpan.FromMilliseconds(minimumMillisecondsDisplayed)));
            }
        }

        /// <summary>
        /// Lets the form close once the queued texts have been shown. Safe to call from any thread.
        /// </summary>
        public void AllowToClose()
        {
            this.allowedToClose = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.statusTimer.Start();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            this.statusTimer.Stop();
            base.OnFormClosed(e);
            this.splashClosedWaitHandle.Set();
        }

        private void statusTimer_Tick(object sender, EventArgs e)
        {
            if (DateTime.Now < this.currentTextShownUntil)
            {
                return;
            }

            SplashStatusTextItem next = null;
            lock (this.syncRoot)
            {
                if (this.statusTexts.Count > 0)
                {
                    next = this.statusTexts.Dequeue();
                }
            }

            if (next != null)
            {
                this.statusLabel.Text = next.Text;
                this.currentTextShownUntil = DateTime.Now + next.MinimumTimeSpanDisplayed;
            }
            else if (this.allowedToClose)
            {
                this.Close();
            }
        }

        #endregion Methods
    }
}
