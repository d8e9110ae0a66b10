// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// The print preview window: the standard Windows Forms print preview dialog.
    /// </summary>
    public class UltraPrintPreviewDialog : PrintPreviewDialog
    {
        /// <summary>
        /// Creates the dialog and adds it to <paramref name="container"/> (may be null), which
        /// disposes it.
        /// </summary>
        public UltraPrintPreviewDialog(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }
    }
}
