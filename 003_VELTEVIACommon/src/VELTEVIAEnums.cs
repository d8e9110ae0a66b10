namespace VELTEVIA.Common {
    /// <summary>
    /// How to show the Register Rows
    /// </summary>
    public enum RegisterRowLayout {
        /// <summary>
        /// One or two screen lines per register entry.
        /// </summary>
        OneRow,
        TwoRows,
        /// <summary>
        /// The names the register and the settings use for the same two layouts.
        /// </summary>
        StandardOneRow = OneRow,
        AllOnOneLine = OneRow,
        Long = TwoRows,
        PayeeMemoSplitOnMultipleLines = TwoRows
    }

    /// <summary>
    /// What to do when the user first starts X2?
    /// </summary>
    public enum StartupAction {
        /// <summary>
        /// Whether startup reopens the last file or runs the wizard.
        /// </summary>
        OpenLastOpened,
        ShowWizard,
        /// <summary>
        /// The names the file management and the settings use for the same two choices.
        /// </summary>
        LastOpenedFile = OpenLastOpened,
        DoNothing = ShowWizard
    }

}
