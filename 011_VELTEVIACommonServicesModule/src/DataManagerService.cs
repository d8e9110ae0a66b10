/*
 * Holds the registries of file loaders, savers and transaction importers, single slots for a CSV
 * exporter, a QIF exporter and a new-package creator, and the one current PackageManager the rest
 * of the program works against. Registration calls fill the lists and can pick defaults. New reads
 * the default creator and the default saver at call time, so both must be registered first. Load
 * hands the file to the first registered loader that accepts it and replaces the current manager.
 * ImportTransactions writes into the current manager's package in place and needs one to exist.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using VELTEVIA.DataAccess;
using System.Runtime;
using VELTEVIA.Common;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Pelberia.Utilities;
using System.IO;

namespace VELTEVIA.CommonServicesModule
{
    [Service(typeof(IDataManagerService))]
    public class DataManagerService : PropertyChangedNotifier, IDataManagerService
    {
        //Make lists of dataLoaders, registers DataLoaders/Savers, makes sure there are no two identical loaders, etc.
        List<IDataAccessor> dataLoaders;
        List<IDataAccessor> dataSavers;
        List<ITransactionImporter> transactionImporters;

        /// <summary>
        /// Single slots with no list behind them: registering again replaces the earlier exporter,
        /// and each stays null until registered.
        /// </summary>
        IDataAccessor csvExporter;
        IDataAccessor qifExporter;

        /// <summary>
        /// Null until a Register call passes isDefault true; a later default registration
        /// overwrites the earlier one, while both accessors stay in their list.
        /// </summary>
        IDataAccessor defaultLoader;
        IDataAccessor defaultSaver;
        ITransactionImporter defaultTransactionImporter;

        IDataCreator defaultNewPackageCreator;
        

        PackageManager currentPackageManager;
        public PackageManager CurrentPackageManager
        {
            get
            {
                return currentPackageManager;
            }
            protected set
            {
                // Goes through the base notifier's AssignAndFireRef, whereas the Default* setters
                // below assign their fields directly.
                AssignAndFireRef(ref currentPackageManager, value);
            }
        }

        //Expose options for saving, loading, exporting, and importing
        public IDataAccessor DefaultLoader
        {
            get
            {
                return defaultLoader;
            }
            protected set
            {
                defaultLoader = value;
            }
        }

        public IDataAccessor DefaultSaver
        {
            get
            {
                return defaultSaver;
            }
            protected set
            {
                defaultSaver = value;
            }
        }

        public ITransactionImporter DefaultTransactionImporter
        {
            get
            {
                return defaultTransactionImporter;
            }
            protected set
            {
                defaultTransactionImporter = value;
            }
        }

        public IDataCreator DefaultNewPackageCreator
        {
            get
            {
                return defaultNewPackageCreator;
            }
            protected set
            {
                defaultNewPackageCreator = value;
            }
        }

        public IDataAccessor[] DataLoaders
        {
            get
            {
                // ToArray gives callers a snapshot, so changing the returned array does not add to
                // or remove from the registry.
                return dataLoaders.ToArray();
            }
        }

        public IDataAccessor[] DataSavers
        {
            get
            {
                return dataSavers.ToArray();
            }
        }

        public ITransactionImporter[] TransactionImporters
        {
            get
            {
                return transactionImporters.ToArray();
            }
        }

        // --------------------------

        #region WorkItem Stuff
        WorkItem parentWorkItem;

        public DataManagerService(WorkItem workItem)
        {
            parentWorkItem = workItem;

            dataLoaders = new List<IDataAccessor>();
            dataSavers = new List<IDataAccessor>();
            transactionImporters = new List<ITransactionImporter>();
        }
        #endregion
        // --------------------------

        public FiletypeDescriptor[] GetSupportedLoadFileTypes()
        {
            return GetSupportedFileTypes(dataLoaders);
        }

        public FiletypeDescriptor[] GetSupportedSaveFileTypes()
        {
            return GetSupportedFileTypes(dataSavers);
        }

        /// <summary>
        /// Concatenates each accessor's descriptors in registration order without removing
        /// duplicates: two loaders offering one descriptor each give a two-element array, and no
        /// accessors give an empty one. Each accessor must also implement IHasSupportedFiletypes,
        /// because the explicit cast throws InvalidCastException otherwise.
        /// </summary>
        private static FiletypeDescriptor[] GetSupportedFileTypes(List<IDataAccessor> accessors)
        {
            List<FiletypeDescriptor> supportedFileTypes = new List<FiletypeDescriptor>();
            foreach (IDataAccessor accessor in accessors)
            {
                supportedFileTypes.AddRange(((IHasSupportedFiletypes)accessor).GetSupportedFiletypes());
            }
            return supportedFileTypes.ToArray();
        }

        public void RegisterDataLoader(IDataAccessor dataAccessor)
        {
            RegisterDataLoader(dataAccessor, false);
        }

        public void RegisterDataLoader(IDataAccessor dataAccessor, bool isDefault)
        {
            // Contains uses the accessor's Equals, so registering the same instance twice throws
            // and leaves the existing registration and default as they were.
            if (dataLoaders.Contains(dataAccessor))
                throw new ArgumentException("DataLoader already registered", "dataAccessor");

            dataLoaders.Add(dataAccessor);
            // The loader is listed either way; isDefault only decides whether it also replaces
            // DefaultLoader.
            if (isDefault)
                DefaultLoader = dataAccessor;
        }

        public void RegisterDataSaver(IDataAccessor dataAccessor)
        {
            RegisterDataSaver(dataAccessor, false);
        }

        public void RegisterDataSaver(IDataAccessor dataAccessor, bool isDefault)
        {
            if (dataSavers.Contains(dataAccessor))
                throw new ArgumentException("DataSaver already registered", "dataAccessor");

            dataSavers.Add(dataAccessor);
            if (isDefault)
                DefaultSaver = dataAccessor;
        }
    
        public IDataAccessor CSVExporter
        {
            get
            {
                return csvExporter;
            }
        }

        public IDataAccessor QIFExporter
        {
            get
            {
                return qifExporter;
            }
        }

        public void RegisterCSVExporter(IDataAccessor csvExporter)
        {
            // No duplicate check here; passing null empties the slot again.
            this.csvExporter = csvExporter;
        }

        public void RegisterQIFExporter(IDataAccessor qifExporter)
        {
            this.qifExporter = qifExporter;
        }

        public void RegisterTransactionImporter(ITransactionImporter transactionImporter)
        {
            RegisterTransactionImporter(transactionImporter, false);
        }

        public void RegisterTransactionImporter(ITransactionImporter transactionImporter, bool isDefault)
        {
            if (transactionImporters.Contains(transactionImporter))
                throw new ArgumentException("Importer already registered", "transactionImporter");

            transactionImporters.Add(transactionImporter);
            if (isDefault)
                DefaultTransactionImporter = transactionImporter;
        }

        public void RegisterDefaultNewPackageGenerator(IDataCreator dataCreator)
        {
            DefaultNewPackageCreator = dataCreator;
        }

        public void New(string budgetName, DateTime startDate)
        {
            // The creator and the default saver are read now, so registering either one later has
            // no effect on this manager; if none was registered, null is passed and assigned. The
            // manager is published before Saver is set, so change listeners first see it without a
            // saver.
            CurrentPackageManager = new PackageManager(DefaultNewPackageCreator, startDate, parentWorkItem.Services.Get<BaseSettingsService>());
            CurrentPackageManager.Saver = DefaultSaver;
        }

        public void New(string budgetName, PackageManager oldPackageManager)
        {
            // Adopts the given manager as is and only overwrites its Saver with the current
            // default.
            CurrentPackageManager = oldPackageManager;
            CurrentPackageManager.Saver = DefaultSaver;

        }

        public void MakeCleanSlateFromCurrent()
        {
            // There is nothing to copy from when no manager is loaded; this throws with no
            // parameter name.
            if (CurrentPackageManager == null)
                throw new ArgumentNullException();

            //Note: This passes DefaultBalanceAccount information, which prevents the need to create it afresh for import.
            PackageManager newPM = new PackageManager(CurrentPackageManager.Package, parentWorkItem.Services.Get<BaseSettingsService>());
            // The old manager is dropped here; only its Package carries over into the new one.
            CurrentPackageManager = newPM;

            //Note: Everything else in the Category tree is reconsituted. 
            CurrentPackageManager.Saver = DefaultSaver;
        }

        public void Load(string filename)
        {
            // Existence is checked before any loader is consulted, so a missing file raises
            // FileNotFoundException and leaves the current manager untouched.
            if (!FileUtilities.SafeFileExists(filename))
                throw new FileNotFoundException("Could not find file: filename", filename);

            //Look through registered loaders to find one that can read this file extension.
            foreach (IDataAccessor dataAccessor in dataLoaders)
            {
                // The first loader in registration order whose CanLoad accepts the name wins, and
                // later loaders are never asked. Unlike New, no Saver is set here; the chosen
                // loader itself goes to the PackageManager constructor.
                if (dataAccessor.CanLoad(filename))
                {
                    PackageManager newPackageManager = new PackageManager(dataAccessor, filename, parentWorkItem.Services.Get<BaseSettingsService>());
                    // IsDirty is cleared before the new manager is published and again after, so
                    // the manager starts clean even if something run during the assignment marked
                    // it dirty.
                    newPackageManager.IsDirty = false;
                    CurrentPackageManager = newPackageManager;
                    CurrentPackageManager.IsDirty = false;

                    return;
                }
            }

            //No accessor found, throw exception
            CurrentPackageManager = null;
            // When no loader matched, the current manager has already been set to null above, so a
            // failed Load leaves nothing loaded; a failed ImportTransactions keeps the current
            // data instead.
            throw new ArgumentException("Unrecognized filetype."); 
        }

        public void ImportTransactions(string filename)
        {
            if (!FileUtilities.SafeFileExists(filename))
                throw new FileNotFoundException("Could not find file: filename", filename);

            // This is checked after the file test, so with a missing file and no data loaded the
            // FileNotFoundException is the one that surfaces.
            if (CurrentPackageManager == null)
                throw new InvalidOperationException("Must have data loaded before performing an import.");

            //Look through registered loaders to find one that can read this file extension.
            foreach (ITransactionImporter dataAccessor in transactionImporters)
            {
                // The first matching importer wins and writes into the current Package in place,
                // so CurrentPackageManager is not reassigned and no change is raised for it here.
                if (dataAccessor.CanLoad(filename))
                {
                    dataAccessor.Load(CurrentPackageManager.Package, filename);
                    return;
                }
            }

            //No accessor found, throw exception
            throw new ArgumentException("Unrecognized filetype."); 
        }

        public void Unload()
        {
            // Goes through the CurrentPackageManager setter and its AssignAndFireRef call, the
            // same path a new load takes.
            CurrentPackageManager = null;
        }

        public void SaveAs()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
