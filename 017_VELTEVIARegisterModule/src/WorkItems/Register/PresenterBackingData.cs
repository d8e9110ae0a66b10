/*
 * Keeps two static string-to-int dictionaries that all code in the assembly shares.
 */
namespace VELTEVIA.RegisterModule.WorkItems.Register
{
	internal class PresenterBackingData
	{
		/// <summary>
		/// Neither field has an initializer, so both start null.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, int> PrimaryIndexes;
		internal static System.Collections.Generic.Dictionary<string, int> SecondaryIndexes;
	}
}
