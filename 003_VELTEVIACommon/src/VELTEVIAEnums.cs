namespace VELTEVIA.Common {
    /// <summary>
    /// How to show the Register Rows
    /// </summary>
    public enum RegisterRowLayout {
        /// <summary>
        /// One or two screen lines per register entry.
        /// </summary>
        OneRow,
        TwoRows
    }

    /// <summary>
    /// What to do when the user first starts X2?
    /// </summary>
    public enum StartupAction {
        /// <summary>
        /// Whether startup reopens the last file or runs the wizard.
        /// </summary>
        OpenLastOpened,
        ShowWizard
    }

}
