using System.Collections.Generic;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI.Commands;

namespace VELTEVIA.Common.UIElements
{
    /// <summary>
    /// Functional Purpose: Accepts ButtonItems as "Invokers" and will
    /// fire off commands.  Also disables them when the command is unavailable.
    /// </summary>
    public class ButtonItemCommandAdapter : EventCommandAdapter<ButtonItem>
    {
        #region Constructors (2)

        // Public Constructors (2) 

        public ButtonItemCommandAdapter()
        {
        }

        public ButtonItemCommandAdapter(ButtonItem item, string eventName) : base(item, eventName)
        {
        }

        #endregion Constructors 

        #region Methods (1)

        // Protected Methods (1) 

        protected override void OnCommandChanged(Command command)
        {
            // The base runs first, then every invoker's state is set from the new status.
            base.OnCommandChanged(command);

            foreach (KeyValuePair<ButtonItem, List<string>> source in this.Invokers)
            {
                // Disabled leaves a button visible but greyed; only Unavailable hides it.
                source.Key.Enabled = command.Status == CommandStatus.Enabled;
                source.Key.Visible = command.Status != CommandStatus.Unavailable;
            }
        }

        #endregion Methods 
    }
}
