namespace VELTEVIA.Data
{
	///<summary>
	///Used to determine which month the amount of Inflow
	///should be assigned to
	///</summary>
	public enum InflowMonthOffset
	{
		///<summary>
		///The Inflow the transaction belongs in the current month
		///</summary>
		CurrentMonth,
		///<summary>
		///The Inflow the transaction belongs in the next month
		///</summary>
		NextMonth
	}
}
