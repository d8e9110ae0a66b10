/*
 * Contract for reading a DataPackage from a file and, when SupportsSave is true, writing one back
 * using its own file extension.
 */
using VELTEVIA.Data;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess
{
    public interface IDataAccessor : IHasSupportedFiletypes {
	
		//Saving/Loading stuff:
		bool SupportsSave { get; }
		bool CanLoad(string filename);
		DataPackage Load(string filename, BaseSettingsService settingsService);
		void Save(DataPackage package, string filename);
        string SaveFileExtension { get; }


    }
    }
