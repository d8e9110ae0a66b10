using System;

namespace VELTEVIA.DataAccess.NativeModule
{
	/// <summary>
	/// File version thresholds. Each "VersionThatAdds" value is the last version without the
	/// feature, so callers treat files at or below it as lacking it.
	/// </summary>
	public static class Constants
	{
		public const string HighestSupportFileVersionString = "2.9";
		public static Version HighestSupportedFileVersion
		{
			// A new Version is parsed on every read, so callers must compare with operators rather
			// than by reference.
			get { return new Version(Constants.HighestSupportFileVersionString); }
		}

		/// <summary>
		/// The highest supported file version that lacks support for the 
		/// new cleared transaction status.  On any files of the designated version,
		/// the transaction status <i>Cleared</i> must default to False.
		/// </summary>
		public static Version VersionThatAddsCleared
		{
			get { return Constants.Version2Point1; }
		}
		private static Version Version2Point0 = new Version(2, 0); 
		private static Version Version2Point1 = new Version(2, 1);
		private static Version Version2Point2 = new Version(2, 2);
		private static Version Version2Point3 = new Version(2, 3);

		public static bool IsVersionThatStoresEntireAccountID(Version version)
		{
			// Both ends are inclusive: 2.0, 2.1 and 2.2 return true, 2.3 returns false.
			return version >= Version2Point0 && version <= Version2Point2;
		}

		private static Version Version2Point4 = new Version(2, 4);
		/// <summary>
		/// The highest supported file version that lacks support for the
		/// new MatchingPayee class and its corresponding collection
		/// on a DataPackage
		/// </summary>
		public static Version VersionThatAddsPayeeRules
		{
			// Files at version 2.4 or lower carry no MatchingPayee collection.
			get { return Constants.Version2Point4; }
		}
		
		private static Version Version2Point5 = new Version(2, 5);

		/// <summary>
		/// The highest supported file version that lacks support for the
		/// new MatchingPayee.ImportPayeeName property.
		/// </summary>
		public static Version VersionThatAddsImportedPayee
		{
			// Files at version 2.5 or lower carry no ImportPayeeName.
			get { return Constants.Version2Point5; }
		}

		private static Version Version2Point7 = new Version(2, 7);
		/// <summary>
		/// The highest supported file version that lacks support for the
		/// new MatchingPayee.IsEnabled property.
		/// </summary>
		public static Version VersionThatAddsEnabledPayees
		{
			// Files at version 2.7 or lower carry no IsEnabled flag on payees.
			get { return Constants.Version2Point7; }
		}

		private static Version Version2Point8 = new Version(2, 8);
	}
}
