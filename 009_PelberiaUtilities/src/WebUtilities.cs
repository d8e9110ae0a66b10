#region

using System;
using System.Diagnostics;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Web helpers.
	/// </summary>
	public static class WebUtilities {
		/// <summary>
		/// Opens <paramref name="url"/> in the user's default web browser by handing it to the
		/// shell. If no browser can be started the failure is ignored quietly.
		/// </summary>
		/// <param name="url">The address to open, e.g. "http://www.example.com/".</param>
		public static void OpenUrlInBrowser(string url) {
			try {
				// The returned process is only a handle to the browser, which keeps running.
				Process process = Process.Start(url);
				if(process != null) {
					process.Dispose();
				}
			} catch(Exception exception) {
				Trace.WriteLine("Could not open " + url + " in a browser: " + exception.Message);
			}
		}
	}
}
