/*
 * Gathers app-wide values: file locations under the user's documents folder and the machine-wide
 * application data folder, license and guide file names, a text color, support web addresses,
 * category display and serialization names, and transfer payee prefixes. The path properties
 * compute their result from Environment.GetFolderPath on every read rather than caching it.
 */
using System;
using System.IO;
using System.Drawing;

namespace VELTEVIA.Common.Constants
{
    /// <summary>
    /// Functional Purpose: Constants used in various areas of the app
    /// </summary>
    public static class GeneralConstants
    {
        public const int DaysBeforeCleanSlateRecommended = 60;

        /// <summary>
        /// Functional Purpose: The directory the product documents get saved to.
        /// </summary>
        public static string VELTEVIADocsDirectory
        {
            get
            {
                // SpecialFolder.Personal is the user's Documents folder on Windows, and the
                // product folder VELTEVIA is joined under it. VELTEVIABackupDirectory and
                // OldLicenseFilename both build on this result.
                string directory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                directory = Path.Combine(directory, "VELTEVIA");
                return directory;
            }
        }

        /// <summary>
        /// Functional Purpose: The default budget file name
        /// </summary>
        public static string DefaultBudgetFilenameOnly 
        { 
            get 
            {
                return "MyBudget";
            }
        }
        public static string VELTEVIABackupDirectory { get { return Path.Combine(VELTEVIADocsDirectory, "Backup"); } }
        public static string OldLicenseFilename { get { return Path.Combine(VELTEVIADocsDirectory, LicenseFilenameOnly); } }

        /// <summary>
        /// This is where the product license file is saved.  It is in the
        /// common application data folder.
        /// </summary>
        public static string LicenseFilename 
        {
            get
            {
                // CommonApplicationData is shared by all users of the machine, unlike the per-user
                // folder behind OldLicenseFilename. Both paths end in the same LicenseFilenameOnly
                // name.
                string directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                directory = Path.Combine(directory, "VELTEVIA");
                return Path.Combine(directory, LicenseFilenameOnly);
            }
        }

        /// <summary>
        /// Color is not a compile-time constant type, hence static readonly. The three-argument
        /// FromArgb gives a fully opaque color.
        /// </summary>
        public static readonly Color RedTextColor = Color.FromArgb(183, 34, 33);
        public const string LicenseFilenameOnly = "LicensedApp.lic";
        public const string SetupGuideFilenameOnly = "Setup-Guide.pdf";

        public const string LicenseKeyPlaceholder = "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXXX";
        public const string OnlineTutorialsURL = "http://www.budgetsoftware.example/tutorials/";
        public const string OnlineSupportURL = "http://www.budgetsoftware.example/support/";
        public const string OnlineBlogURL = "http://budgetsoftware.example/category/blog/";
        public const string OnlineQuickStartURL = "http://www.budgetsoftware.example/support/quick-start-guide/";
        public const string OnlineUserManualURL = "http://www.budgetsoftware.example/support/user-manual/";
        public const string OnlineSupportContactURL = "http://www.budgetsoftware.example/support/contact/?open=true";
        public const string OnlineOrderLookup = "http://www.budgetsoftware.example/support/order-lookup/";
        public const string OnlineOrderURL = "http://www.budgetsoftware.example/order-pro/";


        /// <summary>
        /// Holds two kinds of names: text shown in category lists, and stored names. The
        /// OLD_NONLOCALIZED values are plain English words, while the serialization names are
        /// wrapped in double underscores.
        /// </summary>
        public static class CategoryConstants
        {
            public const string SPLIT_MULT_CATEGORIES = "Split (Multiple Categories)...";
            public const string ADD_NEW_CATEGORY = "Add New Category...";
            public const string INTERNAL_MASTER_CATEGORY = "__Internal__";
            public const string OLD_NONLOCALIZED_INCOME_MASTER_CATEGORY_NAME = "Income";
            public const string OLD_NONLOCALIZED_PRIMARY_INCOME_NAME = "Primary";
            public const string OLD_NONLOCALIZED_SUPPLEMENTAL_INCOME_NAME = "Supplemental";
            public const string PRIMARY_INCOME_SERIALIZATION_NAME = "__PrimaryIncome__";
            public const string SUPPLEMENTAL_INCOME_SERIALIZATION_NAME = "__SupplementalIncome__";
        }

        /// <summary>
        /// All three prefixes start with Transfer and end with a space, colon and space, so
        /// whatever follows a prefix begins right after that final space.
        /// </summary>
        public const string TransferPayeePrefix = "Transfer : ";
        public const string TransferFromPayeePrefix = "Transfer From : ";
        public const string TransferToPayeePrefix = "Transfer To : ";
    }
}
