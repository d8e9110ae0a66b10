#region

using System;

#endregion

namespace Pelberia.Utilities.OSUtilities {
	/// <summary>
	/// Describes the operating system the program is running on.
	/// </summary>
	public class OperatingSystemVersion {
		private readonly PlatformID osPlatformId;

		/// <summary>
		/// Reads the details of the current operating system.
		/// </summary>
		public OperatingSystemVersion() {
			osPlatformId = Environment.OSVersion.Platform;
		}

		/// <summary>
		/// The platform family: <see cref="PlatformID.Win32S"/> (0) and
		/// <see cref="PlatformID.Win32Windows"/> (1, Windows 95/98/Me) are below 2;
		/// <see cref="PlatformID.Win32NT"/> (2) covers Windows NT, 2000, XP and later; other
		/// values (e.g. <see cref="PlatformID.Unix"/>, 4) are not Windows.
		/// </summary>
		public PlatformID OSPlatformId {
			get { return osPlatformId; }
		}
	}
}
