namespace VELTEVIA.Data
{
	///<summary>
	///Indicates the type of category (inflow or outflow)
	///</summary>
	public enum CategoryType
	{
		///<summary>
		///The category is a "VELTEVIA Inflow" category
		///</summary>
		Inflow,
		///<summary>
		///The category is for outflows
		///</summary>
		Outflow
	}
}
