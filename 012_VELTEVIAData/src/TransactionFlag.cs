using System;

namespace VELTEVIA.Data
{
	/// <summary>
	///Flags used to colorize of the transaction
	/// </summary>
	public enum TransactionFlag
	{
		/// <summary>
		///No flag has been set for the transactions.
		/// </summary>
		None=0,
		/// <summary>
		///The transaction flag has been set to Red
		/// </summary>
		Red=1,
		/// <summary>
		///The transaction flag has been set to Blue
		/// </summary>
		Blue=2,
		/// <summary>
		///The transaction flag has been set to Yellow
		/// </summary>
		Yellow=3,
		/// <summary>
		///The transaction flag has been set to Green
		/// </summary>
		Green=4,
		/// <summary>
		///The transaction flag has been set to Purple
		/// </summary>
		Purple=5,
		/// <summary>
		///The transaction flag has been set to Orange
		/// </summary>
		Orange=6,
		/// <summary>
		/// Max color in the list of flag colours available in VELTEVIA
		/// </summary>
		Max=Orange
	}
}
