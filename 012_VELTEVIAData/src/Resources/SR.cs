using System;
using System.Resources;
using System.Globalization;

namespace VELTEVIA.Data.Resources
{
    /// <summary>
    /// Provides access to resources.
    /// </summary>
    public class SR
    {
#pragma warning disable 1591
        /// <summary>
        /// By default, the resource files are accessed using the
        /// culture information of the calling thread. This property
        /// allows a different culture to be specified.
        /// </summary>
        public static CultureInfo Culture
        {
            // Static and shared across the process, so setting it changes the culture for every
            // caller on every thread.
            get { return SR.Keys.Culture; }
            set { SR.Keys.Culture = value; }
        }

        public static string ExceptionCategoryAlreadyExists
        {
            // Each getter looks up its key on every call, so a change to Culture applies to the
            // next read.
            get { return SR.Keys.GetString(SR.Keys.ExceptionCategoryAlreadyExists); }
        }

        public static string IncomeMasterCategoryName
        {
            get { return SR.Keys.GetString(SR.Keys.IncomeMasterCategoryName); }
        }

        public static string PrimaryCategoryName
        {
            get { return SR.Keys.GetString(SR.Keys.PrimaryCategoryName); }
        }

        public static string SupplementalCategoryName
        {
            get { return SR.Keys.GetString(SR.Keys.SupplementalCategoryName); }
        }

        #region Keys

        /// <summary>
        /// This provides type checking and Intellisense support for using
        /// the Keys enumeration.
        /// </summary>
        public class Keys
        {
            /// <summary>
            /// Each constant's value is the same as its resource name, so a rename must also be
            /// made in the resource file.
            /// </summary>
            public const string ExceptionCategoryAlreadyExists = "ExceptionCategoryAlreadyExists";
            public const string IncomeMasterCategoryName = "IncomeMasterCategoryName";
            public const string PrimaryCategoryName = "PrimaryCategoryName";
            public const string SupplementalCategoryName = "SupplementalCategoryName";

            #region Private

            /// <summary>
            /// The manager is keyed to the SR type, which means the resources are looked up under
            /// SR's full type name.
            /// </summary>
            static ResourceManager resourceManager = new ResourceManager(typeof(SR));
            /// <summary>
            /// Null means ResourceManager uses the calling thread's current UI culture.
            /// </summary>
            static CultureInfo _culture = null;

            #endregion

            #region Public

            /// <summary>
            /// By default, the resource files are accessed using the
            /// culture information of the calling thread. This property
            /// allows a different culture to be specified.
            /// </summary>
            public static CultureInfo Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }

            /// <summary>
            /// Gets the value of the specified resources.
            /// </summary>
            public static string GetString(string key)
            {
                // Returns null when the key is missing from the resources.
                return resourceManager.GetString(key, _culture);
            }

            /// <summary>
            /// Gets the value of the specified resources.
            /// Passed in arguments are formatted using String.Format.
            /// </summary>
            public static string GetString(string key, params object[] args)
            {
                string s = resourceManager.GetString(key, _culture);
                // When the key is missing, s is null and String.Format throws
                // ArgumentNullException.
                s = String.Format(s, args);
                return s;
            }
            #endregion
        }

        #endregion

#pragma warning restore 1591
    }
}
