/*
 * Contract for a service that holds the current PackageManager and registers loaders, savers,
 * transaction importers, CSV and QIF exporters and a new-package generator. It creates, loads,
 * imports into and unloads packages, and it raises PropertyChanged so observers can follow the
 * current package.
 */
using System;
using System.ComponentModel;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess
{
    public interface IDataManagerService : INotifyPropertyChanged
    {
        PackageManager CurrentPackageManager { get; }
        FiletypeDescriptor[] GetSupportedLoadFileTypes();
        FiletypeDescriptor[] GetSupportedSaveFileTypes();


        void RegisterDataLoader(IDataAccessor dataAccessor);
        /// <summary>
        /// Loaders, savers and importers each have an isDefault overload, while the CSV and QIF
        /// exporters are each a single registered accessor with no default flag.
        /// </summary>
        void RegisterDataLoader(IDataAccessor dataAccessor, bool isDefault);

        /// <summary>
        /// Gets the default data saver.
        /// </summary>
        IDataAccessor DefaultSaver { get; }
        /// <summary>
        /// Gets the default data loader.
        /// </summary>
        IDataAccessor DefaultLoader { get; }
        /// <summary>
        /// Gets the list of data loaders currently registered in this data service.
        /// </summary>
        IDataAccessor[] DataLoaders { get; }



        void RegisterDataSaver(IDataAccessor dataAccessor);
        void RegisterDataSaver(IDataAccessor dataAccessor, bool isDefault);
        IDataAccessor[] DataSavers { get; }


        void RegisterTransactionImporter(ITransactionImporter transactionImporter);
        void RegisterTransactionImporter(ITransactionImporter transactionImporter, bool isDefault);
        ITransactionImporter[] TransactionImporters { get; }


        void RegisterCSVExporter(IDataAccessor exporter);
        IDataAccessor CSVExporter { get; }

        void RegisterQIFExporter(IDataAccessor exporter);
        IDataAccessor QIFExporter { get; }


        void RegisterDefaultNewPackageGenerator(IDataCreator dataAccessor);
    


        /// <summary>
        /// A new package can be built from a start date or from an existing PackageManager.
        /// </summary>
        void New(string budgetName, DateTime startDate);
        void New(string budgetName, PackageManager oldPackage);

        void MakeCleanSlateFromCurrent();

        void Load(string filename);
        void ImportTransactions(string filename);
        void Unload();
    }
}
