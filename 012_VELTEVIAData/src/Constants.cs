namespace VELTEVIA.Data
{
	/// <summary>
	/// Values here are compile-time constants, so changing one requires rebuilding every assembly
	/// that uses it.
	/// </summary>
	public static class Constants
	{
		///<summary>
		///The account name we use when one cannot be determined. Used when there is a transfer made to a subaccount, but a corresponding subaccount is not available in the import file.
		///This string is hard-coded, and displayed in the user interface when an account name is not found.
		///</summary>
		public const string UnassignedAccountName = "Unassigned";
	}
}
