namespace VELTEVIA.Data
{
	///<summary>
	///Marks a list that belongs to one DataPackage
	///</summary>
	public interface IDataPackageOwned
	{
	}
}
