// A plain stand-in for the DotNetBar control suite (DevComponents.DotNetBar), which cannot be had;
// written from the program's calls.

using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// A plain <see cref="Panel"/> carrying an <see cref="ItemStyleEx"/>. The style is held, not
    /// drawn.
    /// </summary>
    public class PanelEx : Panel
    {
        private readonly ItemStyleEx style = new ItemStyleEx();

        /// <summary>The look asked of the panel.</summary>
        public ItemStyleEx Style
        {
            get { return style; }
        }
    }
}
