using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess.NativeModule
{
    /// <summary>
    /// The central controller for this module: it registers the module's accessors with the
    /// data manager service.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        #region Public Methods
        /// <summary>
        /// Run the module and register its accessors.
        /// </summary>
        public void Run()
        {
            //Add services
            AddServices();

            //Extend the menus
            ExtendMenu();

            //Extend the toolstrip
            ExtendToolStrip();

            //Add views
            AddViews();

            // The data manager and settings services must already be registered in this work
            // item or a parent when Run is called.
            IDataManagerService dataManagerService = WorkItem.Services.Get<IDataManagerService>();
            BaseSettingsService settingsService = WorkItem.Services.Get<BaseSettingsService>();

            // The budget file: File › Open, Save, Save As and the backups use the defaults.
            NativeAccessor1_0 nativeAccessor = new NativeAccessor1_0();
            dataManagerService.RegisterDataLoader(nativeAccessor, true);
            dataManagerService.RegisterDataSaver(nativeAccessor, true);

            // File › New starts from the default categories.
            dataManagerService.RegisterDefaultNewPackageGenerator(new FromScratchGenerator());

            // File › Import: the first importer whose CanLoad accepts the file's extension is
            // used, and the import dialog lists them in this order. OFX/QFX is the preferred
            // format (the QIF importer warns that QIF is outdated).
            dataManagerService.RegisterTransactionImporter(new OFXImporter(), true);
            dataManagerService.RegisterTransactionImporter(new QIFImporter(settingsService));
            dataManagerService.RegisterTransactionImporter(new CSVImporter());

            // File › Export.
            dataManagerService.RegisterCSVExporter(new CSVExporter());
            dataManagerService.RegisterQIFExporter(new QIFExporter());
        }
        #endregion

        #region Private Methods
        private void AddServices()
        {
        }

        private void ExtendMenu()
        {
        }

        private void ExtendToolStrip()
        {
        }

        private void AddViews()
        {
        }
        #endregion
    }
}
