// A small stand-in for the composite-UI framework (Microsoft.Practices.CompositeUI), which cannot
// be had; written from the program's calls.

using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.WinForms
{
    /// <summary>
    /// A workspace that stacks its smart parts like a deck of cards: each is docked to fill the
    /// workspace and the one shown last is in front. Register it in a work item with
    /// <c>workItem.Workspaces.Add(deckWorkspace, name)</c>.
    /// </summary>
    public class DeckWorkspace : Control, IWorkspace
    {
        /// <summary>
        /// Shows <paramref name="smartPart"/> (a Control): a new one goes through
        /// <see cref="OnShow"/>, one already held through <see cref="OnActivate"/>.
        /// </summary>
        public void Show(object smartPart)
        {
            Control control = (Control)smartPart;
            if (Controls.Contains(control))
            {
                OnActivate(control);
            }
            else
            {
                OnShow(control, new SmartPartInfo());
            }
        }

        /// <summary>Brings a held smart part to the front and makes it visible.</summary>
        protected virtual void OnActivate(Control smartPart)
        {
            smartPart.Visible = true;
            smartPart.BringToFront();
        }

        /// <summary>Takes a smart part out of the workspace.</summary>
        protected virtual void OnClose(Control smartPart)
        {
            Controls.Remove(smartPart);
        }

        /// <summary>Hides a held smart part.</summary>
        protected virtual void OnHide(Control smartPart)
        {
            smartPart.Visible = false;
        }

        /// <summary>Adds a new smart part, docked to fill, and brings it to the front.</summary>
        protected virtual void OnShow(Control smartPart, SmartPartInfo smartPartInfo)
        {
            smartPart.Dock = DockStyle.Fill;
            Controls.Add(smartPart);
            smartPart.Visible = true;
            smartPart.BringToFront();
        }
    }
}
