using System;
using System.Windows.Forms;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
    /// <summary>
    /// The account dialog as its presenter sees it; also the owner of its warnings.
    /// </summary>
    public interface IAccountEditView : IWin32Window
    {
        string AccountName { get; set; }

        /// <summary>
        /// The chosen account type; no value when no type list was given (editing).
        /// </summary>
        CategoryType? AccountType { get; }

        DateTime StartDate { get; set; }

        /// <summary>
        /// The starting balance as typed.
        /// </summary>
        string StartingBalance { get; }

        /// <summary>
        /// The account types offered; set only when adding an account.
        /// </summary>
        ValueListItemValue[] TypeItems { set; }

        /// <summary>
        /// Shows a warning over the dialog.
        /// </summary>
        void messageBox(string message);

        void SetNameFocus();

        void SetBalanceFocus();
    }
}
