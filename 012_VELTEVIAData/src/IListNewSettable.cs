namespace VELTEVIA.Data
{
	interface IListNewSettable
	{
		///<summary>
		///Sets or resets the "new" state of a transaction.
		///</summary>
		bool IsNewObject
		{
			// Write-only and internal, so only this assembly can change the new state.
			set;
		}
	}
}
