#region

using System;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// GUID helpers.
	/// </summary>
	public static class GuidUtilities {
		/// <summary>
		/// True when <paramref name="value"/> is a GUID in any of the formats <see cref="Guid.TryParse(string, out Guid)"/>
		/// accepts, e.g. "0f8fad5b-d9cb-469f-a165-70867728950e" or the same in braces. Null gives false.
		/// </summary>
		/// <param name="value">The text to test.</param>
		public static bool IsGuid(string value) {
			Guid guid;
			return Guid.TryParse(value, out guid);
		}
	}
}
