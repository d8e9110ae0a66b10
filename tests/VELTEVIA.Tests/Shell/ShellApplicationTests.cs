/*
 * Tests ShellApplication without its main window: forwarding a second start's arguments through
 * the single-instance enforcer, reading a downloaded version file, and refusing an entered product
 * key. The version test calls the private download-completed handler through reflection, so
 * renaming that handler or changing its parameters breaks the test.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.SmartClient.Library;
using SingleInstancing;
using VELTEVIA.Common;
using VELTEVIA.Common.Constants;
using VELTEVIA.Shell;
using VELTEVIA.Tests.Helpers;
using Xunit;

namespace VELTEVIA.Tests.Shell
{
    public class ShellApplicationTests
    {
        [Fact]
        public void ASecondStartHandsItsArgumentsToTheFirstOne()
        {
            // A fresh name per run keeps this pair of trackers from meeting any other running
            // instance or earlier run.
            string name = "VELTEVIA.Tests." + Guid.NewGuid().ToString("N");
            using (var first = new SingleInstanceTracker(name, () => new SingleInstanceEnforcer()))
            using (var second = new SingleInstanceTracker(name, () => new SingleInstanceEnforcer()))
            {
                Assert.True(first.IsFirstInstance);
                Assert.False(second.IsFirstInstance);
                // Only the first tracker's enforcer goes to the app, so the second tracker's
                // message must travel through it.
                var app = new ShellApplication((SingleInstanceEnforcer)first.Enforcer);
                // The handler signals this event and the test waits on it, so the message may
                // arrive on another thread.
                var arrived = new ManualResetEvent(false);
                object message = null;
                app.MessageReceivedFromNewInstance += (s, e) => { message = e.Data; arrived.Set(); };

                second.SendMessageToFirstInstance(new[] { "VELTEVIA.Shell.exe", "/load:budget.veltevia" });

                // Ten seconds bounds the wait, so a lost message fails the test instead of hanging
                // it.
                Assert.True(arrived.WaitOne(10000));
                Assert.Equal(new[] { "VELTEVIA.Shell.exe", "/load:budget.veltevia" }, (string[])message);
            }
        }

        [Fact]
        public void TheVersionFileGivesTheServersVersionAndDownloadAddress()
        {
            var app = new ShellApplication(null);
            string file = Path.Combine(Budgets.TempDirectory(), "CurrentVersion.xml");
            File.WriteAllText(file, "<Data><CurrentVersion>9.1.0.0</CurrentVersion><DownloadUrl>http://127.0.0.1/setup.exe</DownloadUrl></Data>");

            typeof(ShellApplication).GetMethod("client_DownloadFileCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(app, new object[] { null, new AsyncCompletedEventArgs(null, false, file) });

            Assert.Equal(new Version(9, 1, 0, 0), app.mostCurrentServerVersion);
            Assert.Equal("http://127.0.0.1/setup.exe", app.newVersionDownloadUrl);
            // The handler is expected to delete the version file once it has read it.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void AnEnteredProductKeyIsRefusedAndTheTrialGoesOn()
        {
            var app = new ShellApplication(null);

            var dialogs = Dialogs.Answer(() => app.HandleEnterProductKey(null, EventArgs.Empty), "textBoxKey=ABCD-EFGH-IJKL-MNOP", "buttonOK", "OK");

            // The second dialog shown carries the refusal text.
            Assert.StartsWith("The product key was not accepted.\n", dialogs[1]);
            // Refusal leaves evaluation mode on and writes no license file.
            Assert.True(Licensing.IsEvaluation);
            Assert.False(File.Exists(GeneralConstants.LicenseFilename));
        }
    }
}
