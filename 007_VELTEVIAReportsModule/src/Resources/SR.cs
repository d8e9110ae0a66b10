namespace VELTEVIA.ReportsModule.Resources
{
    using VELTEVIA.ReportsModule;
    using System.Resources;
    using System.Globalization;

    #region SR
    /// <summary>
    /// Each property re-reads the resource manager on every access, so changing Culture affects
    /// later lookups without any reset.
    /// </summary>
    internal class SR
    {
        #region Keys
        internal class Keys
        {

            internal const string NavigationPaneReportsButton = "NavigationPaneReportsButton";
            internal const string ViewMenu = "ViewMenu";
            internal const string ViewReports = "ViewReports";
            /// <summary>
            /// Returns the value of a string resource accessed by looking up the value of the constant in the <see cref="Keys"/> class.
            /// </summary>
            /// <param name="key">The Resource Key</param>
            /// <returns>A string based on the value of the resource</returns>
            internal static string GetString(string key)
            {
                // With _culture null the resource manager falls back to the current thread's UI
                // culture.
                return resourceManager.GetString(key, _culture);
            }
            /// <summary>
            /// Returns the value of a string resource accessed by looking up the value of the constant in the <see cref="Keys"/> class.  The string gets formatted using the properties and the FormatString method.
            /// </summary>
            /// <param name="key">The Resource Key</param>
            /// <param name="args">The arguments to pass to FormatString</param>
            /// <returns>A string based on the value of the resource</returns>
            internal static string GetString(string key, object[] args)
            {
                string s = resourceManager.GetString(key, _culture);
                // string.Format throws if the resource contains a placeholder index beyond args,
                // and if the key is missing s is null and Format throws ArgumentNullException.
                s = string.Format(s, args);
                return s;
            }

            /// <summary>
            /// Resources are looked up under the full name of SR, so the .resx must be embedded
            /// with that base name.
            /// </summary>
            static System.Resources.ResourceManager resourceManager =
              new System.Resources.ResourceManager(typeof(SR));

            static System.Globalization.CultureInfo _culture = null;

            internal static System.Globalization.CultureInfo Culture
            {
                get
                {
                    return _culture;
                }
                set
                {
                    _culture = value;
                }
            }
        }
        #endregion

        #region Implementation

        /// <summary>
        /// Behind the scenes it simply sets the static properties on <see cref="Keys"/> class.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture
        {
            get { return Keys.Culture; }
            set { Keys.Culture = value; }
        }
        internal static string NavigationPaneReportsButton { get { return Keys.GetString(Keys.NavigationPaneReportsButton); } }
        internal static string ViewMenu { get { return Keys.GetString(Keys.ViewMenu); } }
        internal static string ViewReports { get { return Keys.GetString(Keys.ViewReports); } }
        #endregion

    }
    #endregion
}
