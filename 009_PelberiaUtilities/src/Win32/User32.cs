#region

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace Pelberia.Utilities.Win32 {
	/// <summary>
	/// Wrappers around user32 calls. The Windows API is called on Windows; elsewhere the nearest
	/// Windows Forms equivalent is done, or nothing.
	/// </summary>
	public static class User32 {
		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		private static extern int NativeGetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		private static extern int NativeSetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		private static extern bool NativeSetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// True when the Windows API can be called.
		/// </summary>
		internal static bool IsWindows {
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		/// <summary>
		/// Reads a window's long value (for example <see cref="GWL.EXSTYLE"/>).
		/// </summary>
		public static int GetWindowLong(IntPtr hWnd, int nIndex) {
			return NativeGetWindowLong(hWnd, nIndex);
		}

		/// <summary>
		/// Sets a window's long value. Returns the previous value, or 0 where there is no Windows API.
		/// </summary>
		public static int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong) {
			if(!IsWindows) {
				return 0;
			}
			return NativeSetWindowLong(hWnd, nIndex, dwNewLong);
		}

		/// <summary>
		/// Brings the window to the foreground. Elsewhere than on Windows, activates its form.
		/// </summary>
		public static bool SetForegroundWindow(IntPtr hWnd) {
			if(IsWindows) {
				return NativeSetForegroundWindow(hWnd);
			}
			Form form = Control.FromHandle(hWnd) as Form;
			if(form == null) {
				return false;
			}
			form.Activate();
			return true;
		}
	}
}
