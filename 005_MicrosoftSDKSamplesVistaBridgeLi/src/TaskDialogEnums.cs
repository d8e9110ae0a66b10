using System;

namespace Microsoft.SDK.Samples.VistaBridge.Library
{
    /// <summary>
    /// A single standard button. The values are the Windows dialog result ids, so a button id
    /// reported by the dialog can be cast to this type.
    /// </summary>
    public enum TaskDialogStandardButton
    {
        /// <summary>
        /// No standard button, for example because a custom button or command link was clicked.
        /// </summary>
        None = 0,
        /// <summary>
        /// The OK button.
        /// </summary>
        Ok = 1,
        /// <summary>
        /// The OK button, under the spelling MessageBox uses. Same value as <see cref="Ok"/>.
        /// </summary>
        OK = Ok,
        /// <summary>
        /// The Cancel button. Closing the dialog without clicking a button also reports Cancel.
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// The Retry button.
        /// </summary>
        Retry = 4,
        /// <summary>
        /// The Yes button.
        /// </summary>
        Yes = 6,
        /// <summary>
        /// The No button.
        /// </summary>
        No = 7,
        /// <summary>
        /// The Close button.
        /// </summary>
        Close = 8
    }

    /// <summary>
    /// The set of standard buttons a task dialog shows along its bottom. The managed dialog
    /// shows only None, a single button, or one of the named combinations.
    /// </summary>
    [Flags]
    public enum TaskDialogStandardButtons
    {
        /// <summary>
        /// No standard buttons; custom buttons are shown instead.
        /// </summary>
        None = 0,
        /// <summary>
        /// The OK button.
        /// </summary>
        Ok = 0x0001,
        /// <summary>
        /// The OK button, under the spelling MessageBox uses. Same value as <see cref="Ok"/>.
        /// </summary>
        OK = Ok,
        /// <summary>
        /// The Yes button.
        /// </summary>
        Yes = 0x0002,
        /// <summary>
        /// The No button.
        /// </summary>
        No = 0x0004,
        /// <summary>
        /// The Cancel button.
        /// </summary>
        Cancel = 0x0008,
        /// <summary>
        /// The Retry button.
        /// </summary>
        Retry = 0x0010,
        /// <summary>
        /// The Close button.
        /// </summary>
        Close = 0x0020,
        /// <summary>
        /// OK and Cancel.
        /// </summary>
        OkCancel = Ok | Cancel,
        /// <summary>
        /// Yes and No.
        /// </summary>
        YesNo = Yes | No,
        /// <summary>
        /// Yes, No and Cancel.
        /// </summary>
        YesNoCancel = Yes | No | Cancel,
        /// <summary>
        /// Retry and Cancel.
        /// </summary>
        RetryCancel = Retry | Cancel
    }

    /// <summary>
    /// The icon shown to the left of the instruction. The values are the Windows task dialog
    /// icon ids, so (TaskDialogStandardIcon)ushort.MaxValue is <see cref="Warning"/>.
    /// </summary>
    public enum TaskDialogStandardIcon
    {
        /// <summary>
        /// No icon; the text starts at the left margin.
        /// </summary>
        None = 0,
        /// <summary>
        /// The information icon.
        /// </summary>
        Information = 0xFFFD,
        /// <summary>
        /// The warning icon.
        /// </summary>
        Warning = 0xFFFF,
        /// <summary>
        /// The error icon.
        /// </summary>
        Error = 0xFFFE,
        /// <summary>
        /// The security shield icon.
        /// </summary>
        Shield = 0xFFFC,
        /// <summary>
        /// The security shield on a blue band. The managed dialog has no band and shows the
        /// shield icon.
        /// </summary>
        ShieldBlueBG = 0xFFFB,
        /// <summary>
        /// The help (question mark) icon; the value is the id of the Windows question icon.
        /// </summary>
        Help = 32514
    }

    /// <summary>
    /// Where the dialog first appears.
    /// </summary>
    public enum TaskDialogStartupLocation
    {
        /// <summary>
        /// Centered on the owner window.
        /// </summary>
        CenterOwner,
        /// <summary>
        /// Centered on the screen.
        /// </summary>
        CenterScreen
    }

    /// <summary>
    /// Where expanded information would appear. The managed dialog has no expanded area.
    /// </summary>
    internal enum TaskDialogExpandedInformationLocation
    {
        /// <summary>
        /// No expanded information is shown.
        /// </summary>
        Hide
    }

    /// <summary>
    /// The state of a progress bar. The managed dialog has no progress bar.
    /// </summary>
    internal enum TaskDialogProgressBarState
    {
        /// <summary>
        /// The bar shows progress normally.
        /// </summary>
        Normal = 1
    }

    /// <summary>
    /// Where a dialog window is in its life. Configuration is allowed only in DoesNotExist.
    /// </summary>
    internal enum NativeDialogShowState
    {
        /// <summary>
        /// Not shown yet.
        /// </summary>
        DoesNotExist,
        /// <summary>
        /// On screen.
        /// </summary>
        Showing,
        /// <summary>
        /// Closing: the close has started but the window is still there.
        /// </summary>
        Closing,
        /// <summary>
        /// Closed; it cannot be shown again.
        /// </summary>
        Closed
    }
}
