/*
 * Contract for reading transactions from a file into an existing DataPackage.
 */
using VELTEVIA.Data;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess
{
    public interface ITransactionImporter : IHasSupportedFiletypes {
		bool CanLoad(string filename);
        void Load(DataPackage package, string filename);
	}
}
