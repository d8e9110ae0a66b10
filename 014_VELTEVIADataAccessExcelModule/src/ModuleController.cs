using Pelberia.Utilities;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess.ExcelModule
{
    /// <summary>
    /// The central controller for this module. It instantiates and controls all other smart
    /// parts this module provides.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        #region Public Methods
        /// <summary>
        /// Run the module and register its data loaders.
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

            // The data manager service must already be registered in this work item or a parent
            // when Run is called.
            IDataManagerService dataManagerService = WorkItem.Services.Get<IDataManagerService>();

            // Both importers are registered. Their CanLoad checks split .xls files by edition, and
            // all .xlsx files go to the 3/4 loader.
            dataManagerService.RegisterDataLoader(new ExcelImporter2_0());
            dataManagerService.RegisterDataLoader(new ExcelImporter3or4());
            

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
