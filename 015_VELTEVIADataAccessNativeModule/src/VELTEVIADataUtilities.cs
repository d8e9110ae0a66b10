/*
 * Turns a transaction's category into its serialization name for output, giving an empty string
 * rather than null when there is no category.
 */
using VELTEVIA.Data;

namespace VELTEVIA.DataAccess.NativeModule
{
	internal class VELTEVIADataUtilities
	{
		public static string GetCategoryString(BaseTransaction referenceTransaction)
		{
			return GetCategoryString(referenceTransaction.Category);
		}

		public static string GetCategoryString(SubCategory referenceCategory)
		{
			string category = "";
			if (referenceCategory != null) category = referenceCategory.SerializationName;
			return category;
		}
	}
}
