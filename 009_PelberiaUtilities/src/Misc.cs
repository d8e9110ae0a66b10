namespace Pelberia.Utilities {
	/// <summary>
	/// Small helpers with no better home.
	/// </summary>
	public static class Misc {
		/// <summary>
		/// The hash code of <paramref name="value"/>, or 0 when it is null, so fields that may be
		/// null can be combined in a GetHashCode override without checks.
		/// </summary>
		/// <param name="value">The object to hash; may be null.</param>
		public static int GetHashCode(object value) {
			if(value == null) {
				return 0;
			}
			return value.GetHashCode();
		}
	}
}
