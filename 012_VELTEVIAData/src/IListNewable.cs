namespace VELTEVIA.Data
{
	/// <summary>
	/// This interface is implemented by all objects contained in a list
	/// that can be flagged as being a new object.
	/// </summary>
	public interface IListNewable
	{
		///<summary>
		///Gets a value indicating whether this instance is a new object.
		/// (for lists that contain items that are flagged as "new")
		/// This is a read-only property.
		/// </summary>
		bool IsNewObject
		{
			// Read-only here; the setter lives on the internal IListNewSettable.
			get;
		}
	}
}
