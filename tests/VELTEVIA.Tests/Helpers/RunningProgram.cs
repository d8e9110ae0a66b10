using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using SingleInstancing;
using VELTEVIA.DataAccess;
using VELTEVIA.Shell;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// The program as its start builds it, from the point behind the licence check: the shell,
    /// the modules of the catalog, the application's own publications and handlers, the shell
    /// shown (which publishes ShellLoaded and FirstTimeAppStart). No message loop runs on its own:
    /// tests pump messages while they wait.
    /// </summary>
    class RunningProgram : ShellApplication
    {
        readonly SingleInstanceEnforcer enforcer;

        RunningProgram(SingleInstanceEnforcer enforcer) : base(enforcer)
        {
            this.enforcer = enforcer;
        }

        public static RunningProgram Launch()
        {
            // The program's thread is a Windows Forms thread, whatever context the test runner set.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var program = new RunningProgram(new SingleInstanceEnforcer());
            // The welcome screen shows when the start leaves no budget open.
            Dialogs.Answer(() =>
            {
                program.Run();
                // The file module has handled this start's command line once it is no longer starting.
                var starting = Type.GetType("VELTEVIA.FileManagementModule.ModuleController, VELTEVIA.FileManagementModule", true)
                    .GetField("isAppStarting", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                program.WaitFor(() => !(bool)starting.GetValue(null) && !Application.OpenForms.Cast<Form>().Any(f => f.Name == "WelcomeWizardForm"));
            }, "buttonClose");
            return program;
        }

        /// <summary>
        /// Where the real start checks the licence and runs the message loop.
        /// </summary>
        protected override void Start()
        {
            CloseSplashForm(true);
            RootWorkItem.Items.Add(this);
            Shell.Show();
            // As the real start's message loop does once the shell has loaded, through the
            // application's own handler.
            typeof(ShellApplication).GetMethod("Shell_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(this, new object[] { Shell, EventArgs.Empty });
        }

        public IDataManagerService DataManager
        {
            get { return RootWorkItem.Services.Get<IDataManagerService>(); }
        }

        public void Execute(string command)
        {
            RootWorkItem.Commands[command].Execute();
        }

        /// <summary>
        /// Hands a command line to the running program as a second start does.
        /// </summary>
        public void SecondStart(params string[] arguments)
        {
            var commandLine = new string[arguments.Length + 1];
            commandLine[0] = "VELTEVIA.Shell.exe";
            arguments.CopyTo(commandLine, 1);
            ((ISingleInstanceEnforcer)enforcer).OnMessageReceived(new MessageEventArgs(commandLine));
        }

        /// <summary>
        /// Pumps messages until <paramref name="done"/> holds; fails after ten seconds.
        /// </summary>
        public void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > 10000)
                {
                    throw new TimeoutException("The program did not get there in time; dialogs: " + (Dialogs.Shown == null ? "" : string.Join(" | ", Dialogs.Shown)) + "; open: " + string.Join(" | ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Form>(Application.OpenForms), f => f.GetType().Name + ":" + f.Text + ":" + f.Visible)));
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
