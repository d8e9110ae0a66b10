using System.ComponentModel;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.SmartClient.Library;
using VELTEVIA.Common;
using VELTEVIA.DataAccess;

namespace VELTEVIA.RegisterModule.WorkItems.Register
{
    /// <summary>
    /// Passes the loaded budget package and the register's settings (row layout, account tracking) to the view, keeps
    /// them current as the data manager and settings change, and opens the payee rules editor
    /// when File › Edit payee rules asks for it.
    /// </summary>
    public class RegisterViewPresenter : Presenter<IRegisterView>
    {
        IDataManagerService dataManager;
        BaseSettingsService settingsService;

        public RegisterViewPresenter(IDataManagerService dataManager, BaseSettingsService settingsService)
        {
            this.dataManager = dataManager;
            this.dataManager.PropertyChanged += new PropertyChangedEventHandler(DataManager_PropertyChanged);
            this.settingsService = settingsService;
            this.settingsService.PropertyChanged += new PropertyChangedEventHandler(settingsService_PropertyChanged);
        }

        void settingsService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case BaseSettingsService.PropertyChangedNames.RegisterRowLayout:
                    this.View.CurrentRowLayout = this.settingsService.RegisterRowLayout;
                    break;
                case BaseSettingsService.PropertyChangedNames.DisableAccounts:
                    this.View.DisableAccounts = this.settingsService.DisableAccounts;
                    break;
            }
        }

        /// <summary>
        /// The view's initial state is copied from the settings and the data manager here, because
        /// change events only report later edits.
        /// </summary>
        protected override void OnViewSet()
        {
            base.OnViewSet();
            this.View.DisableAccounts = this.settingsService.DisableAccounts;
            this.View.CurrentRowLayout = this.settingsService.RegisterRowLayout;
            RefreshViewPackage();
        }

        private void DataManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPackageManager")
                RefreshViewPackage();
        }

        private void RefreshViewPackage()
        {
            if (dataManager.CurrentPackageManager != null && dataManager.CurrentPackageManager.Package != null)
                View.LoadPackage(dataManager.CurrentPackageManager.Package);
            else
                View.LoadPackage(null);
        }

        [EventSubscription("EditPayeeRules", ThreadOption.UserInterface)]
        public void OnEditPayeeRules(object sender, System.EventArgs eventArgs)
        {
            if (dataManager.CurrentPackageManager != null && dataManager.CurrentPackageManager.Package != null)
                ((RegisterView)View).EditPayeeRule("");
        }
    }
}
