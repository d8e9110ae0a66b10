using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using VELTEVIA.DataAccess;
using VELTEVIA.Shell;

namespace VELTEVIA.Tests.Helpers
{
    /// <summary>
    /// The program as its start builds it, from the point behind the licence check: the shell,
    /// the modules of the catalog and the application's own publications, with ShellLoaded
    /// raised. The shell is not shown and no message loop runs; command lines are handed to the
    /// file module the way its start and a second start hand them.
    /// </summary>
    class RunningProgram : ShellApplication
    {
        RunningProgram() : base(null)
        {
        }

        public static RunningProgram Launch()
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var program = new RunningProgram();
            program.Run();
            return program;
        }

        /// <summary>
        /// Where the real start checks the licence and runs the message loop.
        /// </summary>
        protected override void Start()
        {
            CloseSplashForm(true);
            RootWorkItem.Items.Add(this);
            OnShellLoaded(Shell);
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
        /// The file module's controller, as the module created it.
        /// </summary>
        public object FileModule
        {
            get
            {
                var children = (System.Collections.Generic.List<WorkItem>)typeof(WorkItemCollection).GetField("children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(RootWorkItem.WorkItems);
                return children.Where(w => w.GetType().GetProperty("Controller") != null).Select(w => w.GetType().GetProperty("Controller").GetValue(w, null))
                    .Single(c => c.GetType().FullName == "VELTEVIA.FileManagementModule.ModuleController");
            }
        }

        /// <summary>
        /// Hands a command line to the file module as a start does.
        /// </summary>
        public void CommandLine(params string[] arguments)
        {
            var commandLine = new string[arguments.Length + 1];
            commandLine[0] = "VELTEVIA.Shell.exe";
            arguments.CopyTo(commandLine, 1);
            FileModule.GetType().GetMethod("ReceivedNewCommandLineArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(FileModule, new object[] { commandLine });
        }

        /// <summary>
        /// Asks the shell to close, as the window's close button does; true when it may close.
        /// </summary>
        public bool Close()
        {
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            typeof(ShellFormPresenter).GetMethod("View_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(typeof(ShellForm).GetField("presenter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Shell), new object[] { Shell, closing });
            return !closing.Cancel;
        }
    }
}
