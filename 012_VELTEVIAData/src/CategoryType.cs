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
		Outflow,
		///<summary>
		///The category has no type yet; copies of the category list leave it out
		///</summary>
		Undefined,
		///<summary>
		///Other names the program uses for inflows: income categories, and asset accounts
		///</summary>
		Income = Inflow,
		IncomeCategory = Inflow,
		Asset = Inflow,
		///<summary>
		///Other names the program uses for outflows: spending categories, and debt accounts
		///</summary>
		Expense = Outflow,
		Spending = Outflow,
		MoneyCategory = Outflow,
		Normal = Outflow,
		Standard = Outflow,
		Other = Outflow,
		Debt = Outflow,
		CreditCard = Outflow
	}
}
