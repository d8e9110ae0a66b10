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

        static RunningProgram last;

        /// <summary>
        /// Starts the program; the one started before goes, as one program runs at a time (its
        /// views let go of the data's static events).
        /// </summary>
        public static RunningProgram Launch()
        {
            if (last != null)
            {
                last.Shell.Dispose();
            }
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            last = new RunningProgram();
            last.Run();
            return last;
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

        /// <summary>
        /// Shows the shell off the screen, where the pointer does not reach it, so its views make
        /// their windows (and the grids their shown rows).
        /// </summary>
        public void ShowOffScreen()
        {
            Shell.StartPosition = FormStartPosition.Manual;
            Shell.Location = new System.Drawing.Point(4000, 0);
            Shell.Show();
            Application.DoEvents();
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
            get { return Controller("VELTEVIA.FileManagementModule.ModuleController"); }
        }

        /// <summary>
        /// The controller of the given type among the work items the modules made.
        /// </summary>
        public object Controller(string typeName)
        {
            return Controllers(RootWorkItem).Single(c => c.GetType().FullName == typeName);
        }

        static System.Collections.Generic.IEnumerable<object> Controllers(WorkItem parent)
        {
            var children = (System.Collections.Generic.List<WorkItem>)typeof(WorkItemCollection).GetField("children", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(parent.WorkItems);
            foreach (WorkItem child in children)
            {
                PropertyInfo controller = child.GetType().GetProperty("Controller");
                if (controller != null)
                {
                    yield return controller.GetValue(child, null);
                }
                foreach (object grandChild in Controllers(child))
                {
                    yield return grandChild;
                }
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
