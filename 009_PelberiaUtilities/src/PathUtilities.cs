#region

using System.Collections.Generic;
using System.IO;
using System.Text;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Path helpers.
	/// </summary>
	public static class PathUtilities {
		/// <summary>
		/// Characters Windows does not allow in a file name, beyond the control characters.
		/// </summary>
		private const string WindowsInvalidFilenameCharacters = "<>:\"/\\|?*";

		/// <summary>
		/// Returns <paramref name="filename"/> with every character that may not appear in a file
		/// name replaced by <paramref name="replacement"/>: those of
		/// <see cref="Path.GetInvalidFileNameChars"/> on this system plus the ones Windows forbids
		/// (control characters and &lt; &gt; : " / \ | ? *), so the name is usable on either.
		/// "budget-Visa: 1/2.qif" with '-' gives "budget-Visa- 1-2.qif". Pass a file name only, not a path.
		/// </summary>
		/// <param name="filename">The file name to clean.</param>
		/// <param name="replacement">The character to put in place of each invalid one.</param>
		public static string ReplaceInvalidFilenameCharacters(string filename, char replacement) {
			HashSet<char> invalid = new HashSet<char>(Path.GetInvalidFileNameChars());
			foreach(char c in WindowsInvalidFilenameCharacters) {
				invalid.Add(c);
			}
			StringBuilder result = new StringBuilder(filename.Length);
			foreach(char c in filename) {
				result.Append(c < 32 || invalid.Contains(c) ? replacement : c);
			}
			return result.ToString();
		}
	}
}
