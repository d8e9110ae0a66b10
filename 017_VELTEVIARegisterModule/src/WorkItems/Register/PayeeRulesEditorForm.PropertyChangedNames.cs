/*
 * Holds, as constants, the property names the payee rules editor form can pass when raising
 * PropertyChanged for its split and total amounts.
 */
using System.ComponentModel;
using VELTEVIA.Common.Forms;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    public partial class PayeeRulesEditorForm : EnhancedToolWindow, IPayeeRulesEditorForm, INotifyPropertyChanged
    {
        protected static class PropertyChangedNames
        {
            public const string SumOfSplits = "SumOfSplits";
            public const string UnassignedAmount = "UnassignedAmount";
            public const string CurrentTransactionTotalAmount = "CurrentTransactionTotalAmount";
        }
    }
}
