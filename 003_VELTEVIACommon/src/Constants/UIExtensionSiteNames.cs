/*
 * Holds string names of UI extension sites: the menus, their first-item anchors, the status area
 * and the left-hand menu.
 */
namespace VELTEVIA.Common.Constants
{
    /// <summary>
    /// Functional Purpose: Contains the names of UIExtensionSites used
    /// throughout the product
    /// </summary>
    public class UIExtensionSiteNames
    {
        #region Fields (12)

        public const string MainMenu="MainMenu";
        public const string MainStatus="MainStatus";
        public const string FileMenu="FileMenu";
        public const string FileMenuFirstItem="FileMenuFirstItem";
        public const string EditMenu="EditMenu";
        public const string ViewMenu="ViewMenu";
        public const string HelpMenu="HelpMenu";
        /// <summary>
        /// Unlike the other fields, this value differs from its field name, so lookups use the
        /// value Purchase, not PurchaseMenu.
        /// </summary>
        public const string PurchaseMenu="Purchase";
        public const string HelpMenuFirstItem="HelpMenuFirstItem";
        public const string LeftHandMenu="LeftHandMenu";

        #endregion Fields 
    }
}
