#region

using System;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// String helpers. <see cref="PrettyTruncate"/> is also an extension method.
	/// </summary>
	public static class StringUtilities {
		private const string Ellipsis = "...";

		/// <summary>
		/// Shortens <paramref name="value"/> for display so it is at most
		/// <paramref name="maxLength"/> characters long, ending it with "..." when text was cut,
		/// e.g. ("Grocery Store Downtown", 10) gives "Grocery...". Text that already fits, and null,
		/// are returned unchanged.
		/// </summary>
		/// <param name="value">The text to shorten.</param>
		/// <param name="maxLength">The largest length of the result.</param>
		public static string PrettyTruncate(this string value, int maxLength) {
			if(value == null || value.Length <= maxLength) {
				return value;
			}
			if(maxLength <= Ellipsis.Length) {
				// No room for the ellipsis, so just cut.
				return value.Substring(0, Math.Max(maxLength, 0));
			}
			// White space before the ellipsis is dropped, so "Big Store" at 7 gives "Big..." and
			// not "Big ...".
			return value.Substring(0, maxLength - Ellipsis.Length).TrimEnd() + Ellipsis;
		}

		/// <summary>
		/// <see cref="string.Trim()"/> that accepts null: null gives null.
		/// </summary>
		/// <param name="value">The text to trim.</param>
		public static string SafeTrim(string value) {
			if(value == null) {
				return null;
			}
			return value.Trim();
		}

		/// <summary>
		/// True when <paramref name="value"/> is non-empty and made only of the digits 0 to 9, e.g.
		/// "0315" but not "3.5", "-1" or " 12". Null gives false.
		/// </summary>
		/// <param name="value">The text to test.</param>
		public static bool IsNumeric(string value) {
			if(string.IsNullOrEmpty(value)) {
				return false;
			}
			foreach(char c in value) {
				if(c < '0' || c > '9') {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The last <paramref name="count"/> characters of <paramref name="value"/>, or the whole
		/// string when it is not longer than that: ("1234123", 4) gives "4123", ("12", 4) gives
		/// "12". Null gives null.
		/// </summary>
		/// <param name="value">The text.</param>
		/// <param name="count">How many characters to keep from the end.</param>
		public static string GetLastNCharacters(string value, int count) {
			if(value == null || value.Length <= count) {
				return value;
			}
			return value.Substring(value.Length - count);
		}

		/// <summary>
		/// The Damerau-Levenshtein edit distance (optimal string alignment form) between two strings:
		/// the least number of single-character insertions, deletions, substitutions and swaps of
		/// two neighbouring characters that turn one into the other. The comparison is
		/// case-sensitive; null counts as the empty string. ("abcd", "acbd") gives 1.
		/// </summary>
		/// <param name="first">The first string.</param>
		/// <param name="second">The second string.</param>
		public static int DamerauLevenshteinDistance(string first, string second) {
			string a = first ?? string.Empty;
			string b = second ?? string.Empty;
			int[,] d = new int[a.Length + 1, b.Length + 1];
			for(int i = 0; i <= a.Length; i++) {
				d[i, 0] = i;
			}
			for(int j = 0; j <= b.Length; j++) {
				d[0, j] = j;
			}
			for(int i = 1; i <= a.Length; i++) {
				for(int j = 1; j <= b.Length; j++) {
					int cost = a[i - 1] == b[j - 1] ? 0 : 1;
					int best = Math.Min(Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1), d[i - 1, j - 1] + cost);
					if(i > 1 && j > 1 && a[i - 1] == b[j - 2] && a[i - 2] == b[j - 1]) {
						best = Math.Min(best, d[i - 2, j - 2] + 1);
					}
					d[i, j] = best;
				}
			}
			return d[a.Length, b.Length];
		}
	}
}
