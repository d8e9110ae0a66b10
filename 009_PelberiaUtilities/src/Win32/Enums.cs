namespace Pelberia.Utilities.Win32 {
	/// <summary>
	/// Win32 enumerations.
	/// </summary>
	public static class Enums {
		/// <summary>
		/// Special folder ids for <see cref="Shell32.SHGetFolderPath"/>.
		/// </summary>
		public enum CSIDL {
			/// <summary>The fonts folder.</summary>
			CSIDL_FONTS = 0x0014
		}
	}

	/// <summary>
	/// Indexes for <see cref="User32.GetWindowLong"/> and <see cref="User32.SetWindowLong"/>.
	/// </summary>
	public static class GWL {
		/// <summary>The extended window style.</summary>
		public const int EXSTYLE = -20;
	}
}
