using System;

namespace Microsoft.SDK.Samples.VistaBridge.Interop
{
    /// <summary>
    /// Indexes for GetWindowLong and SetWindowLong.
    /// </summary>
    internal enum GetWindowLongParameters
    {
        /// <summary>
        /// The extended window style.
        /// </summary>
        GWL_EXSTYLE = -20
    }

    /// <summary>
    /// Extended window styles.
    /// </summary>
    [Flags]
    internal enum WindowExtendedStyles
    {
        /// <summary>
        /// Puts the window on the taskbar while it is visible.
        /// </summary>
        WS_EX_APPWINDOW = 0x00040000
    }
}
