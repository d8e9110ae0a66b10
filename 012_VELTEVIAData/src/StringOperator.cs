namespace VELTEVIA.Data
{
	///<summary>
	///Supported string operators for searching by text
	///</summary>
	public enum StringOperator
	{
		///<summary>
		///Used to find values that contain the search text
		///</summary>
		Contains,
		///<summary>
		///Used to find values that are equal to the search text
		///</summary>
		Is,
		///<summary>
		///Used to find values that start with the search text
		///</summary>
		StartsWith,
		///<summary>
		///Used to find values that end with the search text
		///</summary>
		EndsWith
	}
}
