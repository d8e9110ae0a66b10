/*
 * Shows a modal marquee dialog until a caller signals it may close. OnLoad starts a
 * BackgroundWorker that waits on a semaphore until AllowToClose sets the flag and releases it. The
 * worker then ends, and its completion handler closes the form. ShowInOtherThread runs ShowDialog
 * on a new background thread, leaving the caller free to do its work and then call AllowToClose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace VELTEVIA.Common.Forms
{
    /// <summary>
    /// Functional Purpose: WaitDialog with a progress bar.
    /// </summary>
    public partial class NetworkConnectionWaitDialog : Form
    {
        #region Fields (2)

        /// <summary>
        /// Wraps the dialog because Thread.Start passes a single object argument.
        /// </summary>
        protected class DialogParams
        {
            public NetworkConnectionWaitDialog Dialog;
        }
        bool allowToClose = false;
        BackgroundWorker worker = new BackgroundWorker();
        /// <summary>
        /// Starts at zero, so WaitOne blocks until a Release. If AllowToClose runs before the
        /// worker starts, the count is already one and the worker passes straight through.
        /// </summary>
        Semaphore splashItemsSemaphore = new Semaphore(0, int.MaxValue);

        #endregion Fields 

        #region Constructors (1)

        public NetworkConnectionWaitDialog(string title, string text)
        {
            InitializeComponent();
            this.Text = title;
            this.labelInstruction.Text = text;
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(setupSplash_DoWork);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.DesignMode)
                worker.RunWorkerAsync();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        #endregion Constructors 

        #region Methods (4)

        // Private Methods (2) 

        private void setupSplash_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {
                splashItemsSemaphore.WaitOne();
            } while (!allowToClose);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void AllowToClose()
        {
            // The flag is set before Release, so the worker woken by it sees true and leaves the
            // loop.
            allowToClose = true;
            splashItemsSemaphore.Release();
        }

        public static void ShowInOtherThread(NetworkConnectionWaitDialog dialog)
        {
            DialogParams dialogParams = new DialogParams();
            dialogParams.Dialog = dialog;
            Thread thread = new Thread(InternalShowInOtherThread);
            // A background thread does not keep the process alive if the dialog is still open at
            // exit.
            thread.IsBackground = true;
            thread.Start(dialogParams);
        }

        private static void InternalShowInOtherThread(object dialogParamsObject)
        {
            DialogParams dialogParams = (DialogParams)dialogParamsObject;
            NetworkConnectionWaitDialog dialog = dialogParams.Dialog;
            dialog.ShowDialog();
        }

        #endregion Methods
    }
}
