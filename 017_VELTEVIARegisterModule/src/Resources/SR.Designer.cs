namespace VELTEVIA.RegisterModule.Resources {
    /// <summary>
    ///  Provides easy access to culture-specific resources at run-time.
    /// </summary>
    internal class SR {
        /// <devdoc>
        ///    <para>Gets or sets the string resources culture.</para>
        /// </devdoc>
        internal static System.Globalization.CultureInfo Culture {
            get {
                return SR.Keys.Culture;
            }
            set {
                SR.Keys.Culture = value;
            }
        }

        internal static System.String CantRemovePayeeIfExisting {
            get {
                return SR.Keys.GetString(SR.Keys.CantRemovePayeeIfExisting);
            }
        }

        internal static System.String HelpHowDoIUseTheRegister {
            get {
                return SR.Keys.GetString(SR.Keys.HelpHowDoIUseTheRegister);
            }
        }

        internal static System.String HelpWhatDifferencePrimarySupplemental {
            get {
                return SR.Keys.GetString(SR.Keys.HelpWhatDifferencePrimarySupplemental);
            }
        }

        internal static System.String NavigationPaneRegisterButton {
            get {
                return SR.Keys.GetString(SR.Keys.NavigationPaneRegisterButton);
            }
        }

        internal static System.String RemoveSelectedPayee {
            get {
                return SR.Keys.GetString(SR.Keys.RemoveSelectedPayee);
            }
        }

        internal static System.String StyleEditor {
            get {
                return SR.Keys.GetString(SR.Keys.StyleEditor);
            }
        }

        internal static System.String ToolStripMakeRecurringDisabledAlreadyRecurring {
            get {
                return SR.Keys.GetString(SR.Keys.ToolStripMakeRecurringDisabledAlreadyRecurring);
            }
        }

        internal static System.String ToolStripMakeRecurringDisabledFromSplit {
            get {
                return SR.Keys.GetString(SR.Keys.ToolStripMakeRecurringDisabledFromSplit);
            }
        }

        internal static System.String ToolStripMakeRecurringDisabledMultipleSelected {
            get {
                return SR.Keys.GetString(SR.Keys.ToolStripMakeRecurringDisabledMultipleSelected);
            }
        }

        internal static System.String ToolStripMoveToAccountDisabledFromSplit {
            get {
                return SR.Keys.GetString(SR.Keys.ToolStripMoveToAccountDisabledFromSplit);
            }
        }

        internal static System.String ToolStripMoveToAccountDisabledNoAccounts {
            get {
                return SR.Keys.GetString(SR.Keys.ToolStripMoveToAccountDisabledNoAccounts);
            }
        }

        internal static System.String ViewMenu {
            get {
                return SR.Keys.GetString(SR.Keys.ViewMenu);
            }
        }

        internal static System.String ViewRegister {
            get {
                return SR.Keys.GetString(SR.Keys.ViewRegister);
            }
        }

        internal static System.String DialogAskCategoryTypeTotalSummary(decimal total) {
            return SR.Keys.GetString(SR.Keys.DialogAskCategoryTypeTotalSummary, new object[] {total});
        }

        internal static System.String DialogHowWillHandleAdjustTotal(decimal totalTransactionAmount, decimal sumOfSplits, decimal unassignedAmount) {
            return SR.Keys.GetString(SR.Keys.DialogHowWillHandleAdjustTotal, new object[] {totalTransactionAmount, sumOfSplits, unassignedAmount});
        }

        internal static System.String DialogHowWillHandleDistributeProportionally(decimal totalTransactionAmount, decimal sumOfSplits, decimal unassignedAmount) {
            return SR.Keys.GetString(SR.Keys.DialogHowWillHandleDistributeProportionally, new object[] {totalTransactionAmount, sumOfSplits, unassignedAmount});
        }

        internal static System.String DialogHowWillHandleExplanation(decimal totalTransactionAmount, decimal sumOfSplits, decimal unassignedAmount) {
            return SR.Keys.GetString(SR.Keys.DialogHowWillHandleExplanation, new object[] {totalTransactionAmount, sumOfSplits, unassignedAmount});
        }

        internal static System.String DialogHowWillHandleQuestion(decimal totalTransactionAmount, decimal sumOfSplits, decimal unassignedAmount) {
            return SR.Keys.GetString(SR.Keys.DialogHowWillHandleQuestion, new object[] {totalTransactionAmount, sumOfSplits, unassignedAmount});
        }

        internal static System.String ToolStripMenuAccountDisabled(System.String accountName) {
            return SR.Keys.GetString(SR.Keys.ToolStripMenuAccountDisabled, new object[] {accountName});
        }
        
        /// <summary>
        ///  Retrieves resources and store them in this class's properties.
        /// </summary>
        internal class Keys {
            internal const System.String CantRemovePayeeIfExisting = "CantRemovePayeeIfExisting";
            internal const System.String DialogAskCategoryTypeTotalSummary = "DialogAskCategoryTypeTotalSummary";
            internal const System.String DialogHowWillHandleAdjustTotal = "DialogHowWillHandleAdjustTotal";
            internal const System.String DialogHowWillHandleDistributeProportionally = "DialogHowWillHandleDistributeProportionally";
            internal const System.String DialogHowWillHandleExplanation = "DialogHowWillHandleExplanation";
            internal const System.String DialogHowWillHandleQuestion = "DialogHowWillHandleQuestion";
            internal const System.String HelpHowDoIUseTheRegister = "HelpHowDoIUseTheRegister";
            internal const System.String HelpWhatDifferencePrimarySupplemental = "HelpWhatDifferencePrimarySupplemental";
            internal const System.String NavigationPaneRegisterButton = "NavigationPaneRegisterButton";
            internal const System.String RemoveSelectedPayee = "RemoveSelectedPayee";
            internal const System.String StyleEditor = "StyleEditor";
            internal const System.String ToolStripMakeRecurringDisabledAlreadyRecurring = "ToolStripMakeRecurringDisabledAlreadyRecurring";
            internal const System.String ToolStripMakeRecurringDisabledFromSplit = "ToolStripMakeRecurringDisabledFromSplit";
            internal const System.String ToolStripMakeRecurringDisabledMultipleSelected = "ToolStripMakeRecurringDisabledMultipleSelected";
            internal const System.String ToolStripMenuAccountDisabled = "ToolStripMenuAccountDisabled";
            internal const System.String ToolStripMoveToAccountDisabledFromSplit = "ToolStripMoveToAccountDisabledFromSplit";
            internal const System.String ToolStripMoveToAccountDisabledNoAccounts = "ToolStripMoveToAccountDisabledNoAccounts";
            internal const System.String ViewMenu = "ViewMenu";
            internal const System.String ViewRegister = "ViewRegister";
            static private global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(typeof(SR));

            static private global::System.Globalization.CultureInfo _culture = null;

            internal static global::System.Globalization.CultureInfo Culture {
                get {
                    return _culture;
                }
                set {
                    _culture = value;
                }
            }
            
            internal static string GetString(string key) {
                return resourceManager.GetString(key, _culture);
            }

            internal static string GetString(string key, object[] args) {
                string val = resourceManager.GetString(key, _culture);
                val = string.Format(val, args);
                return val;
            }

        }
    }
}
