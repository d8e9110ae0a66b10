#region

using System;
using System.IO;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// File helpers that do not throw for missing or unusable paths.
	/// </summary>
	public static class FileUtilities {
		/// <summary>
		/// True when <paramref name="filename"/> names an existing file. Null, empty or invalid
		/// paths, and paths that cannot be checked, give false instead of an exception.
		/// </summary>
		/// <param name="filename">The path of the file.</param>
		public static bool SafeFileExists(string filename) {
			if(string.IsNullOrEmpty(filename)) {
				return false;
			}
			try {
				return File.Exists(filename);
			} catch(Exception) {
				return false;
			}
		}

		/// <summary>
		/// Deletes <paramref name="filename"/> if it exists, clearing a read-only attribute first.
		/// A missing file, a bad path or a failed delete is ignored.
		/// </summary>
		/// <param name="filename">The path of the file.</param>
		public static void SafeFileDelete(string filename) {
			if(!SafeFileExists(filename)) {
				return;
			}
			try {
				FileAttributes attributes = File.GetAttributes(filename);
				if((attributes & FileAttributes.ReadOnly) != 0) {
					File.SetAttributes(filename, attributes & ~FileAttributes.ReadOnly);
				}
				File.Delete(filename);
			} catch(IOException) {
			} catch(UnauthorizedAccessException) {
			}
		}

		/// <summary>
		/// Creates the directory <paramref name="directory"/> (and any missing parents) if it does
		/// not exist yet. Same as <see cref="DirectoryUtilities.GuaranteeDirectoryExists"/>.
		/// </summary>
		/// <param name="directory">The path of the directory (not of a file in it).</param>
		public static void GuaranteeDirectoryExists(string directory) {
			DirectoryUtilities.GuaranteeDirectoryExists(directory);
		}
	}
}
