/*
 * Gives the File menu module its localized texts by name. The nested Keys class owns the static
 * state: one ResourceManager built from the SR type, one shared culture, a string constant for
 * each resource name, and two lookup methods. SR's properties return plain texts. SR's methods
 * pass their arguments to the formatting lookup, which fills the numbered placeholders in order.
 * The culture lives in a static field, so setting it changes every later lookup on every thread,
 * and every text is looked up again on each access, not cached.
 */
namespace VELTEVIA.FileManagementModule.Resources
{
    /// <summary>
    /// The File menu module's texts, read from SR.resx (embedded as
    /// "VELTEVIA.FileManagementModule.Resources.SR.resources"); the methods fill in the
    /// placeholders of their texts.
    /// </summary>
    internal class SR
    {
        internal class Keys
        {
            /// <summary>
            /// Resources are found by the full name of the SR type within its assembly. The manager
            /// is created once, when Keys is first used, and every lookup shares it.
            /// </summary>
            private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(SR));
            /// <summary>
            /// While this is null, each lookup falls back to the calling thread's current UI
            /// culture.
            /// </summary>
            private static System.Globalization.CultureInfo _culture = null;
            /// <summary>
            /// These constants repeat the literal names used by the accessors below. Renaming a
            /// resource means changing the .resx entry, the constant and the literal together.
            /// </summary>
            internal const string DoYouWantToSave = "DoYouWantToSave";
            internal const string ErrorCaption = "ErrorCaption";
            internal const string ErrorCouldNotFindFile = "ErrorCouldNotFindFile";
            internal const string ErrorCouldNotLoadFile = "ErrorCouldNotLoadFile";
            internal const string ErrorCouldNotLoadFileCaption = "ErrorCouldNotLoadFileCaption";
            internal const string ErrorSavingAccessDenied = "ErrorSavingAccessDenied";
            internal const string ErrorSavingAccessDeniedCaption = "ErrorSavingAccessDeniedCaption";
            internal const string ErrorSavingDirectoryNotFound = "ErrorSavingDirectoryNotFound";
            internal const string ErrorSavingGeneric = "ErrorSavingGeneric";
            internal const string FileBackup = "FileBackup";
            internal const string FileExport = "FileExport";
            internal const string FileImport = "FileImport";
            internal const string FileNew = "FileNew";
            internal const string FileNewFromExcel = "FileNewFromExcel";
            internal const string FileNewFromScratch = "FileNewFromScratch";
            internal const string FileOpen = "FileOpen";
            internal const string FilePayeeRules = "FilePayeeRules";
            internal const string FilePrint = "FilePrint";
            internal const string FileRestore = "FileRestore";
            internal const string FileSave = "FileSave";
            internal const string FileSaveAs = "FileSaveAs";
            internal const string HelpViewSetupGuide = "HelpViewSetupGuide";
            internal const string HelpViewTutorials = "HelpViewTutorials";
            internal const string HelpVisitForums = "HelpVisitForums";
            internal const string HelpVisitSupport = "HelpVisitSupport";
            internal const string NewFromExcelOpenFileDialogTitle = "NewFromExcelOpenFileDialogTitle";
            internal const string TitleFilenameUntitled = "TitleFilenameUntitled";
            /// <summary>
            /// This is a static setting, not a per-thread one: a value set from anywhere applies to
            /// all later calls until it is set again.
            /// </summary>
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
            internal static string GetString(string key)
            {
                // ResourceManager.GetString returns null when no resource has this name, so a
                // missing entry shows up as a null text, not an exception.
                return resourceManager.GetString(key, _culture);
            }
            internal static string GetString(string key, object[] args)
            {
                // The text is chosen in _culture, but string.Format with no provider formats the
                // arguments with the thread's current culture.
                string result = resourceManager.GetString(key, _culture);
                // Throws when the lookup found no text (null format), and also when the text names
                // a placeholder index at or beyond the argument count. For example, "{0} ({1})"
                // with a single argument throws a FormatException.
                result = string.Format(result, args);
                return result;
            }
        }
        /// <summary>
        /// Forwards to Keys.Culture, so SR.Culture and Keys.Culture always read and write the same
        /// field.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return SR.Keys.Culture;
            }
            set
            {
                SR.Keys.Culture = value;
            }
        }
        /// <summary>
        /// budgetName fills placeholder {0}.
        /// </summary>
        internal static string DoYouWantToSave(string budgetName)
        {
            return SR.Keys.GetString("DoYouWantToSave", new object[] {
                        budgetName});
        }
        /// <summary>
        /// Each read performs a new lookup, so a culture change takes effect at the next access.
        /// </summary>
        internal static string ErrorCaption
        {
            get
            {
                return SR.Keys.GetString("ErrorCaption");
            }
        }
        internal static string ErrorCouldNotFindFile
        {
            get
            {
                return SR.Keys.GetString("ErrorCouldNotFindFile");
            }
        }
        /// <summary>
        /// The array order fixes the mapping: filename goes to {0} and reason to {1}. A text such
        /// as "{0}: {1}" with "a.veltevia" and "not found" gives "a.veltevia: not found".
        /// </summary>
        internal static string ErrorCouldNotLoadFile(string filename, string reason)
        {
            return SR.Keys.GetString("ErrorCouldNotLoadFile", new object[] {
                        filename,
                        reason});
        }
        internal static string ErrorCouldNotLoadFileCaption
        {
            get
            {
                return SR.Keys.GetString("ErrorCouldNotLoadFileCaption");
            }
        }
        /// <summary>
        /// filename fills {0}. Any other placeholder index in the text makes string.Format throw.
        /// </summary>
        internal static string ErrorSavingAccessDenied(string filename)
        {
            return SR.Keys.GetString("ErrorSavingAccessDenied", new object[] {
                        filename});
        }
        internal static string ErrorSavingAccessDeniedCaption
        {
            get
            {
                return SR.Keys.GetString("ErrorSavingAccessDeniedCaption");
            }
        }
        /// <summary>
        /// filename fills {0}, the same way as in the access-denied message.
        /// </summary>
        internal static string ErrorSavingDirectoryNotFound(string filename)
        {
            return SR.Keys.GetString("ErrorSavingDirectoryNotFound", new object[] {
                        filename});
        }
        /// <summary>
        /// message fills {0} as given. Braces inside message are not parsed, because only the
        /// resource text is used as the format.
        /// </summary>
        internal static string ErrorSavingGeneric(string message)
        {
            return SR.Keys.GetString("ErrorSavingGeneric", new object[] {
                        message});
        }
        /// <summary>
        /// The menu and help captions from here on are plain lookups with no arguments. Any braces
        /// in their texts are returned as written.
        /// </summary>
        internal static string FileBackup
        {
            get
            {
                return SR.Keys.GetString("FileBackup");
            }
        }
        internal static string FileExport
        {
            get
            {
                return SR.Keys.GetString("FileExport");
            }
        }
        internal static string FileImport
        {
            get
            {
                return SR.Keys.GetString("FileImport");
            }
        }
        internal static string FileNew
        {
            get
            {
                return SR.Keys.GetString("FileNew");
            }
        }
        internal static string FileNewFromExcel
        {
            get
            {
                return SR.Keys.GetString("FileNewFromExcel");
            }
        }
        internal static string FileNewFromScratch
        {
            get
            {
                return SR.Keys.GetString("FileNewFromScratch");
            }
        }
        internal static string FileOpen
        {
            get
            {
                return SR.Keys.GetString("FileOpen");
            }
        }
        internal static string FilePayeeRules
        {
            get
            {
                return SR.Keys.GetString("FilePayeeRules");
            }
        }
        internal static string FilePrint
        {
            get
            {
                return SR.Keys.GetString("FilePrint");
            }
        }
        internal static string FileRestore
        {
            get
            {
                return SR.Keys.GetString("FileRestore");
            }
        }
        internal static string FileSave
        {
            get
            {
                return SR.Keys.GetString("FileSave");
            }
        }
        internal static string FileSaveAs
        {
            get
            {
                return SR.Keys.GetString("FileSaveAs");
            }
        }
        internal static string HelpViewSetupGuide
        {
            get
            {
                return SR.Keys.GetString("HelpViewSetupGuide");
            }
        }
        internal static string HelpViewTutorials
        {
            get
            {
                return SR.Keys.GetString("HelpViewTutorials");
            }
        }
        internal static string HelpVisitForums
        {
            get
            {
                return SR.Keys.GetString("HelpVisitForums");
            }
        }
        internal static string HelpVisitSupport
        {
            get
            {
                return SR.Keys.GetString("HelpVisitSupport");
            }
        }
        /// <summary>
        /// Read at each access, so a dialog built after a culture change shows the new text.
        /// </summary>
        internal static string NewFromExcelOpenFileDialogTitle
        {
            get
            {
                return SR.Keys.GetString("NewFromExcelOpenFileDialogTitle");
            }
        }
        internal static string TitleFilenameUntitled
        {
            get
            {
                // Like every accessor, returns null if the resource is missing for both the chosen
                // and the neutral culture.
                return SR.Keys.GetString("TitleFilenameUntitled");
            }
        }
    }
}
