/*
 * Presenter for the budget view that listens to the data manager and settings service and pushes
 * their state into IBudgetView. Settings are copied into the view once in OnViewSet, then again by
 * name whenever the settings service reports a change. A change of the data manager's current
 * package manager reloads the view's package. The SelectedMonthChanged broker topic selects a
 * month in the view.
 */
using VELTEVIA.Common;
using Microsoft.Practices.SmartClient.Library;
using Microsoft.Practices.CompositeUI.EventBroker;
using Pelberia.Utilities;
using System.ComponentModel;
using VELTEVIA.Common.Constants;
using VELTEVIA.DataAccess;

namespace VELTEVIA.BudgetModule
{
    public class BudgetViewPresenter : Presenter<IBudgetView>
    {
        VELTEVIA.DataAccess.IDataManagerService dataManager;
        VELTEVIA.Common.BaseSettingsService settingsService;

        /// <summary>
        /// Presenter Constructor
        /// </summary>
        /// <param name="dataManager">The data manager service object to use</param>
        public BudgetViewPresenter(IDataManagerService dataManager, VELTEVIA.Common.BaseSettingsService settingsService)
        {
            this.dataManager = dataManager;
            this.dataManager.PropertyChanged += new PropertyChangedEventHandler(DataManager_PropertyChanged);
            this.settingsService = settingsService;
            this.settingsService.PropertyChanged += new PropertyChangedEventHandler(settingsService_PropertyChanged);
        }

        void settingsService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three setting names are forwarded; any other property change is ignored.
            switch (e.PropertyName)
            {
                case "ShowBudgetTooltips":
                    this.View.ShowTooltips = this.settingsService.ShowBudgetTooltips;
                    break;
                case "BudgetTooltipDelay":
                    this.View.TooltipPopupDelay = this.settingsService.BudgetTooltipDelay;
                    break;
                case "MonthsCurrentBudgetVisible":
                    this.View.MonthsCurrentBudgetVisible = this.settingsService.MonthsCurrentBudgetVisible;
                    break;
            }
        }

        protected override void OnViewSet()
        {
            base.OnViewSet();
            this.View.ShowTooltips = this.settingsService.ShowBudgetTooltips;
            this.View.TooltipPopupDelay = this.settingsService.BudgetTooltipDelay;
            this.View.MonthsCurrentBudgetVisible = this.settingsService.MonthsCurrentBudgetVisible;
        }

        private void DataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPackageManager")
            {
                RefreshViewPackage();
            }
        }

        /// <summary>
        /// A missing package manager and a missing package both lead to LoadPackage(null), so the
        /// view is always told about the change, with null when there is nothing to show.
        /// </summary>
        private void RefreshViewPackage()
        {
            if (dataManager.CurrentPackageManager != null &&
                dataManager.CurrentPackageManager.Package != null)
                View.LoadPackage(dataManager.CurrentPackageManager.Package);
            else
                View.LoadPackage(null);
        }
        /// <summary>
        /// ThreadOption.UserInterface makes the event broker run this on the UI thread, so the view
        /// is touched there even when the event comes from another thread.
        /// </summary>
        [EventSubscription("SelectedMonthChanged", ThreadOption.UserInterface)]
        public void OnSelectedMonthChanged(object sender, SelectedMonthChangedEventArgs eventArgs)
        {
            View.SelectGivenMonth(eventArgs.SelectedMonth);
        }

    }
}
