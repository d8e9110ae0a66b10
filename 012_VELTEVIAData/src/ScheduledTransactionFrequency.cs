namespace VELTEVIA.Data
{
	///<summary>
	///How often a scheduled transaction repeats
	///</summary>
	public enum ScheduledTransactionFrequency
	{
		///<summary>
		///Repeats daily
		///</summary>
		Daily,
		///<summary>
		///Repeats weekly
		///</summary>
		Weekly,
		///<summary>
		///Repeats every other week (Same as Every2Weeks)
		///</summary>
		EveryOtherWeek,
		///<summary>
		///Repeats twice a month
		///</summary>
		TwiceAMonth,
		///<summary>
		///Repeats every 4 weeks
		///</summary>
		Every4Weeks,
		///<summary>
		///Repeats monthly
		///</summary>
		Monthly,
		///<summary>
		///Repeats every other month (same as Every2Months)
		///</summary>
		EveryOtherMonth,
		///<summary>
		///Repeats every 3 months
		///</summary>
		Every3Months,
		///<summary>
		///Repeats every 4 months
		///</summary>
		Every4Months,
		///<summary>
		///Repeats twice a year
		///</summary>
		TwiceAYear,
		///<summary>
		///Repeats yearly
		///</summary>
		Yearly,
		///<summary>
		///Repeats every other year (same as Every2Years)
		///</summary>
		EveryOtherYear
	}
}
