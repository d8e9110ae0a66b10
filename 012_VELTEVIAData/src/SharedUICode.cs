/*
 * Fills an editor combo box with account entries, skipping names in an optional excluded list, and
 * chooses the selected entry. Each item carries the Account as its value and the account's Name as
 * its display text, and items are appended to whatever the combo already holds.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace VELTEVIA.Data
{
    public class SharedUICode
    {
        public static void SetAccountsListBox(IList<Account> accounts, string selected, string[] excluded, Infragistics.Win.UltraWinEditors.UltraComboEditor textBoxAccounts1)
        {
            foreach (Account a in accounts)
            {
                string displayText = a.Name;
                bool okToAdd = true;
                if(excluded != null)
                    okToAdd = NotAccountToExlude(displayText, excluded);
                if (okToAdd)
                {
                    ValueListItem item = new ValueListItem(a, displayText);
                    textBoxAccounts1.Items.Add(item);
                    // With no requested name, the first added item is selected and selected is
                    // replaced by a marker string so no later item takes the selection. Otherwise
                    // each item whose text equals selected is chosen in turn, so the last match
                    // wins.
                    if (selected == null)
                    {
                        textBoxAccounts1.SelectedItem = item;
                        selected = "never match";
                    }
                    else if (selected == item.DisplayText)
                    {
                        textBoxAccounts1.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive match and returns true when the name is absent from the
        /// list.
        /// </summary>
        private static bool NotAccountToExlude(string displayText, IEnumerable<string> excluded)
        {
            bool okToAdd = true;
            foreach (string s in excluded)
            {
                if (displayText == s)
                {
                    okToAdd = false;
                    break;
                }
            }
            return okToAdd;
        }
    }

}
