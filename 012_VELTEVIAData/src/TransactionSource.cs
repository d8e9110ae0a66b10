namespace VELTEVIA.Data
{
	///<summary>
	///Source of the transaction
	///</summary>
	public enum TransactionSource
	{
		///<summary>
		///The transaction was specifically entered by the user
		///</summary>
		UserEntered,
		///<summary>
		///The transaction was imported (either from the user's bank or other financial
		///institution or from another source)
		///</summary>
		Imported,
		///<summary>
		///Other names the program uses for the same two sources
		///</summary>
		Manual = UserEntered,
		Import = Imported,
		Downloaded = Imported
	}
}
