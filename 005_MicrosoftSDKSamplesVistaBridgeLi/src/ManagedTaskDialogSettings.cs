using System.Collections.Generic;
using Microsoft.SDK.Samples.VistaBridge.Interop.TaskDialog;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// Everything <see cref="InternalTaskDialog"/> needs to build itself: the configuration and
    /// the buttons and command links to show.
    /// </summary>
    internal class ManagedTaskDialogSettings
    {
        private TaskDialogConfig managedConfiguration;
        private List<TaskDialogButton> customButtons = new List<TaskDialogButton>();
        private List<TaskDialogCommandLink> commandLinks = new List<TaskDialogCommandLink>();
        private List<int> elevatedButtons = new List<int>();

        public ManagedTaskDialogSettings(TaskDialogConfig managedConfiguration)
        {
            this.managedConfiguration = managedConfiguration;
        }

        /// <summary>
        /// The texts, icon, buttons and options of the dialog.
        /// </summary>
        public TaskDialogConfig ManagedConfiguration
        {
            get { return this.managedConfiguration; }
        }

        /// <summary>
        /// The buttons shown along the bottom when the configuration has no standard buttons, in
        /// order from left to right.
        /// </summary>
        public List<TaskDialogButton> CustomButtons
        {
            get { return this.customButtons; }
        }

        /// <summary>
        /// The command links, in order from top to bottom.
        /// </summary>
        public List<TaskDialogCommandLink> CommandLinks
        {
            get { return this.commandLinks; }
        }

        /// <summary>
        /// Ids of buttons that would show the elevation shield. The managed dialog cannot show it,
        /// so the list stays empty.
        /// </summary>
        public List<int> ElevatedButtons
        {
            get { return this.elevatedButtons; }
        }
    }
}
