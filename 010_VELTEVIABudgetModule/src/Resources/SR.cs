/*
 * Gives typed access to the budget module's strings, looked up by key through one ResourceManager
 * in the culture held by Keys. The plain properties return each string as stored. The month
 * methods format the stored text with the month name as its only argument.
 */
namespace VELTEVIA.BudgetModule.Resources {
    /// <summary>
    ///  Provides easy access to culture-specific resources at run-time.
    /// </summary>
    internal class SR {
        /// <devdoc>
        ///    <para>Gets or sets the string resources culture.</para>
        /// </devdoc>
        internal static System.Globalization.CultureInfo Culture {
            // Shared with Keys; setting it changes the culture of every later lookup.
            get {
                return SR.Keys.Culture;
            }
            set {
                SR.Keys.Culture = value;
            }
        }

        internal static System.String NavigationPaneBudgetButton {
            get {
                return SR.Keys.GetString(SR.Keys.NavigationPaneBudgetButton);
            }
        }

        internal static System.String ViewBudget {
            get {
                return SR.Keys.GetString(SR.Keys.ViewBudget);
            }
        }

        internal static System.String ViewMenu {
            get {
                return SR.Keys.GetString(SR.Keys.ViewMenu);
            }
        }

        /// <summary>
        /// Each call looks the text up and formats it afresh, so the result follows a culture
        /// change.
        /// </summary>
        internal static System.String MonthDropDownCurrentMonth(System.String monthName) {
            return SR.Keys.GetString(SR.Keys.MonthDropDownCurrentMonth, new object[] {monthName});
        }

        internal static System.String MonthDropDownLastMonth(System.String monthName) {
            return SR.Keys.GetString(SR.Keys.MonthDropDownLastMonth, new object[] {monthName});
        }

        internal static System.String MonthDropDownNextMonth(System.String monthName) {
            return SR.Keys.GetString(SR.Keys.MonthDropDownNextMonth, new object[] {monthName});
        }
        
        /// <summary>
        ///  Retrieves resources and store them in this class's properties.
        /// </summary>
        internal class Keys {
            internal const System.String MonthDropDownCurrentMonth = "MonthDropDownCurrentMonth";
            internal const System.String MonthDropDownLastMonth = "MonthDropDownLastMonth";
            internal const System.String MonthDropDownNextMonth = "MonthDropDownNextMonth";
            internal const System.String NavigationPaneBudgetButton = "NavigationPaneBudgetButton";
            internal const System.String ViewBudget = "ViewBudget";
            internal const System.String ViewMenu = "ViewMenu";
            /// <summary>
            /// Looks up resources named after SR's full type name in SR's assembly.
            /// </summary>
            static private global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(typeof(SR));

            /// <summary>
            /// While this is null, ResourceManager uses the current UI culture, so strings follow
            /// the thread's UI culture until a culture is set.
            /// </summary>
            static private global::System.Globalization.CultureInfo _culture = null;

            internal static global::System.Globalization.CultureInfo Culture {
                get {
                    return _culture;
                }
                set {
                    _culture = value;
                }
            }
            
            /// <summary>
            /// Returns null when the key is not found in any culture the lookup falls back through.
            /// </summary>
            internal static string GetString(string key) {
                return resourceManager.GetString(key, _culture);
            }

            internal static string GetString(string key, object[] args) {
                string val = resourceManager.GetString(key, _culture);
                // The month name fills {0} of the stored text. A missing key leaves val null, and
                // string.Format then throws ArgumentNullException.
                val = string.Format(val, args);
                return val;
            }

        }
    }
}
