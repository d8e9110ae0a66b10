#region

using System.IO;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Directory helpers.
	/// </summary>
	public static class DirectoryUtilities {
		/// <summary>
		/// Creates the directory <paramref name="directory"/> (and any missing parents) if it does
		/// not exist yet. An empty or null path means the current directory, so nothing is done.
		/// Failures to create the directory throw as <see cref="Directory.CreateDirectory(string)"/> does.
		/// </summary>
		/// <param name="directory">The path of the directory.</param>
		public static void GuaranteeDirectoryExists(string directory) {
			if(string.IsNullOrEmpty(directory)) {
				return;
			}
			if(!Directory.Exists(directory)) {
				Directory.CreateDirectory(directory);
			}
		}
	}
}
