#region

using System.Net.NetworkInformation;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Internet connection helpers.
	/// </summary>
	public static class InternetUtilities {
		/// <summary>
		/// True when a network connection is available (some network interface is up and is not a
		/// loopback or tunnel interface). This does not prove a given server can be reached, so
		/// callers must still expect downloads to fail. False if the state cannot be read.
		/// </summary>
		public static bool IsConnected() {
			try {
				return NetworkInterface.GetIsNetworkAvailable();
			} catch(NetworkInformationException) {
				return false;
			}
		}
	}
}
