namespace VELTEVIA.CommonServicesModule.Constants {
    /// <summary>
    /// This class highlights where certain user control extension sites are found within the application.
    /// </summary>
    public class UIExtensionSiteNames : VELTEVIA.Common.Constants.UIExtensionSiteNames {
        /// <summary>
        /// Initializes the <see cref="UIExtensionSiteNames"/> class.
        /// </summary>
        public UIExtensionSiteNames() {
        }
    }
}
