/*
 * Holds string names for application commands, grouped by prefix into file, purchase and help
 * actions, plus Exit. Every value equals its field name, so the string a caller passes reads the
 * same as the field it came from. Because they are const, the values are compiled into any
 * assembly that uses them, so changing one means rebuilding those callers as well.
 */
namespace VELTEVIA.Common.Constants
{
    /// <summary>
    /// The names of commands that interact throughout the product.
    /// </summary>
    public class CommandNames
    {
        public const string Exit = "Exit";
        public const string FileNew = "FileNew";
        public const string FileOpen = "FileOpen";
        public const string FileSave = "FileSave";
        public const string FileSaveAs = "FileSaveAs";
        public const string FileExport = "FileExport";
        public const string FileEditPayeeRules = "FileEditPayeeRules";
        public const string FileBackup = "FileBackup";
        public const string FileRestore = "FileRestore";
        public const string FileNewFromExcel = "FileNewFromExcel";
        public const string FileImport = "FileImport";
        public const string FileCleanSlate= "FileCleanSlate";
        public const string FileSettings = "FileSettings";
        public const string FilePrint = "FilePrint";
        public const string PurchaseBuyNow = "PurchaseBuyNow";
        public const string PurchaseEnterProductKey = "PurchaseEnterProductKey";
        public const string HelpFeedback = "HelpFeedback";
        public const string HelpVisitBlog = "HelpVisitBlog";
        public const string HelpVisitForums = "HelpVisitForums";
        public const string HelpViewSetupGuide = "HelpViewSetupGuide";
        public const string HelpViewTutorials = "HelpViewTutorials";
        public const string HelpVisitSupport = "HelpVisitSupport";
    }
}
