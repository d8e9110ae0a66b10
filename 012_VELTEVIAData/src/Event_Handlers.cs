using System;
using System.ComponentModel;

namespace VELTEVIA.Data
{
	///<summary>
	///Represents a method that is called when the current active account changes
	///</summary>
	public delegate void ChangedActiveAccountEventHandler(object sender, EventArgs e);
	/// <summary>
	/// Represents a method that is called when the list of transactions changes
	/// </summary>
	public delegate void ChangedTransactionListEventHandler(object sender, ListChangedEventArgs e);
}
