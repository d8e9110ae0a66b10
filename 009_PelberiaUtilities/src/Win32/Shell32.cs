#region

using System;
using System.Runtime.InteropServices;
using System.Text;

#endregion

namespace Pelberia.Utilities.Win32 {
	/// <summary>
	/// Wrappers around shell32 calls.
	/// </summary>
	public static class Shell32 {
		[DllImport("shell32.dll", EntryPoint = "SHGetFolderPath", CharSet = CharSet.Auto)]
		private static extern int NativeSHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath);

		/// <summary>
		/// Puts the path of the special folder <paramref name="nFolder"/> (a <see cref="Enums.CSIDL"/>)
		/// into <paramref name="pszPath"/>. Returns 0 on success.
		/// </summary>
		public static int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath) {
			if(User32.IsWindows) {
				pszPath.EnsureCapacity(260);
				return NativeSHGetFolderPath(hwndOwner, nFolder, hToken, dwFlags, pszPath);
			}
			if(nFolder == (int)Enums.CSIDL.CSIDL_FONTS) {
				pszPath.Append(Environment.GetFolderPath(Environment.SpecialFolder.Fonts));
				return 0;
			}
			return 1;
		}
	}
}
