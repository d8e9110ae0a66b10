using System;

namespace VELTEVIA.Data
{
	/// <summary>
	///Implemented by all budget categories
	/// </summary>
	public interface ICategory
	{

		///<summary>
		///Gets or sets the name of the category
		///</summary>
		string Name
		{
			// Implementations decide how a name change is validated.
			get; set;
		}
		///<summary>
		///Gets the ICategory this category object represents
		///</summary>
		ICategory Self
		{
			// Lets a wrapper expose the underlying category it stands for.
			get;
		}
		///<summary>
		///Gets the type for the category (Inflow or Outflow)
		///</summary>
		CategoryType Type
		{
			// Read-only here, so the interface offers no way to switch a category between inflow
			// and outflow.
			get;
		}
	}
}
