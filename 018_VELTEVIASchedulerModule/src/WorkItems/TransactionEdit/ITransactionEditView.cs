/*
 * Contract for the scheduled-transaction edit dialog that the presenter drives. It exposes field
 * values, lets the presenter set the title and instructions, and offers focus, error and yes/no
 * prompts so that validation can send the user back to a bad field. Because it is an IWin32Window,
 * the presenter passes it as the owner of other dialogs.
 */
using System;
using System.Windows.Forms;
using VELTEVIA.Data;

namespace VELTEVIA.SchedulerModule.WorkItems.TransactionEdit
{
    public interface ITransactionEditView : IWin32Window
    {
        /// <summary>
        /// Raw text typed in the category editor, which the presenter checks for emptiness or
        /// resolves itself, as distinct from the selected Category value.
        /// </summary>
        string CategoryText { get; }
        VELTEVIA.Data.SubCategory LastCategoryValue { get; }
        VELTEVIA.Data.SubCategory Category { get; set; }
        bool ShowDialog(IWin32Window owner);
        string Amount { get; set; }
        DateTime DateNextOccur { get; set; }
        string Payee { get; set; }
        string Memo { get; set; }
        bool SplitButtonVisible { get; set; }
        ScheduledTransactionFrequency Frequency { get ; set ; }
        bool RadioButtonOutflowChecked { get; set; }
        Account Account { get; set; }
        string LabelInstructions { set; }
        string LabelTitle { set ; }

        void DisplayError(string message);
        int CategorySelectedIndex { get; }
        void SetCategoryFocusDropDown();
        void SetPayeeFocus();
        void SetAmountFocus();
        bool DisplayYesNoDialog(string heading, string message);
        void SetAccountFocusDropDown();
        void FocusOnNextField();
    }
}
