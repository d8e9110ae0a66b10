namespace VELTEVIA.DataAccess
{
    public static class PropertyChangedConstants
    {

        /// <summary>
        /// Property name raised when the data manager swaps its current package manager.
        /// </summary>
        public const string CurrentPackageManager = "CurrentPackageManager";
    }
}
