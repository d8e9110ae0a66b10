namespace VELTEVIA.Data
{
	///<summary>
	///Defines whether the transaction appears in the account's 'cleared' balance or not.
	///</summary>
	public enum ClearedStatus
	{
		///<summary>
		///The transaction is not cleared (and doesn't appear in the account's cleared balance)
		///</summary>
		Uncleared,
		///<summary>
		///The transaction has cleared (and is shown in the account's cleared balance)
		///</summary>
		Cleared
	}
}
