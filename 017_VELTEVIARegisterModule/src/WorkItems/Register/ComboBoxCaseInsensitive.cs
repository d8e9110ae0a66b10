/*
 * Keeps the text a user typed into the combo box when the base validation replaces it with
 * something else.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public class ComboBoxCaseInsensitive : System.Windows.Forms.ComboBox
    {
        protected override void OnValidating(CancelEventArgs e)
        {
            string newText = this.Text;
            base.OnValidating(e);
            if (newText != this.Text)
            {
                IList l = DataSource as IList;
                if (l != null)
                {
                    // Writes the typed text over the selected item of the bound list, then reloads
                    // the items from that changed list.
                    l[this.SelectedIndex] = newText;
                    this.RefreshItems();
                }
                this.Text = newText;
            }
        }
    }
}
