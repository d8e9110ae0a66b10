/*
 * Holds one notification's id, address, display size and a version range whose defaults admit
 * every version.
 */
using System;
using System.Drawing;

namespace VELTEVIA.Shell
{
	public class NotificationInfo
	{
		public int notificationID;
		public Uri notificationUrl;
		public Size notificationSize;
		public Version minVersion = new Version(0, 0, 0, 0);
		/// <summary>
		/// Each component is Int32.MaxValue, so no Version can compare above this default.
		/// </summary>
		public Version maxVersion = new Version(Int32.MaxValue, Int32.MaxValue, Int32.MaxValue, Int32.MaxValue);
	}
}
