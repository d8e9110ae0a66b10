using System;
using VELTEVIA.Data;

namespace VELTEVIA.CommonDataManip
{
	/// <summary>
	/// Event data for events concerning a scheduled transaction.
	/// </summary>
	public class ScheduledTransactionEventArgs : EventArgs
	{
		/// <summary>
		/// Readonly so handlers all see the same package and transaction; the constructor checks
		/// neither for null.
		/// </summary>
		private readonly DataPackage package;
		private readonly ScheduledTransaction transaction;

		/// <summary>
		/// Gets the current data package.
		/// </summary>
		public DataPackage Package { get => this.package; }

		/// <summary>
		/// Gets the scheduled transaction.
		/// </summary>
		public ScheduledTransaction Transaction { get => this.transaction; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ScheduledTransactionEventArgs"/> class.
		/// </summary>
		/// <param name="dataPackage">The data package.</param>
		/// <param name="transaction">The scheduled transaction.</param>
		public ScheduledTransactionEventArgs(DataPackage dataPackage, ScheduledTransaction transaction)
		{
			// Stored as given, so handlers see later changes made to these objects.
			this.package = dataPackage;
			this.transaction = transaction;
		}   
	}
}
