namespace VELTEVIA.Common.Constants
{
    /// <summary>
    /// Functional Purpose: The names of workspaces used
    /// throughout the product
    /// </summary>
    public class WorkspaceNames
    {
        #region Fields (3)

        public const string LayoutWorkspace="LayoutWorkspace";
        public const string ModalWindows="ModalWindows";
        /// <summary>
        /// Lookups use the exact string, which starts with a lowercase c.
        /// </summary>
        public const string ContentWorkspace="contentWorkspace";

        #endregion Fields 
    }
}
