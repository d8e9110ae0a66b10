/*
 * Looks up localized strings from this assembly's resources. The outer Culture forwards to
 * Keys.Culture, so both read and write one shared static value, and each string property runs a
 * fresh lookup on every read.
 */
using System.Resources;
using System.Text;
using System.Globalization;

namespace VELTEVIA.Common.Resources
{
    /// <summary>
    /// Functional Purpose: Resource class holding strings in this assembly.
    /// </summary>
    public class SR
    {
        #region Nested Classes (1)

        public class Keys
        {
            #region Fields (2)

            /// <summary>
            /// The Type constructor uses the type's full name as the resource base name and its
            /// assembly as the source.
            /// </summary>
            private static ResourceManager resourceManager = new ResourceManager(typeof(SR));
            /// <summary>
            /// While this is null, ResourceManager falls back to the thread's current UI culture.
            /// </summary>
            private static CultureInfo _culture = null;

            #endregion Fields 

            #region Constants (1)

            public const string ErrorCantCreateNewIncomeCategory = "ErrorCantCreateNewIncomeCategory";

            #endregion Constants 

            #region Properties (1)

            public static CultureInfo Culture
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

            #endregion Properties 

            #region Methods (2)

            // Public Methods (2) 

            public static string GetString(string key)
            {
                // Returns null when the key is not found.
                return resourceManager.GetString(key, _culture);
            }

            public static string GetString(string key, object[] args)
            {
                string fmt = resourceManager.GetString(key, _culture);
                // With fmt "{0} of {1}" and args {2, 5}, this gives "2 of 5". A missing key leaves
                // fmt null, and string.Format then throws ArgumentNullException.
                string result = string.Format(fmt, args);

                return result;
            }

            #endregion Methods 
        }

        #endregion Nested Classes 

        #region Properties (1)

        public static CultureInfo Culture
        {
            get { return SR.Keys.Culture; }
            set { SR.Keys.Culture = value; }
        }
        public static string ErrorCantCreateNewIncomeCategory { get { return SR.Keys.GetString("ErrorCantCreateNewIncomeCategory"); } }

        #endregion Properties 
    }
}
