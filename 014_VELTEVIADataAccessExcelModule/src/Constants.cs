/*
 * Holds two integer limits, visible only inside this assembly, named for register-row importing:
 * 10000 and 100.
 */
namespace VELTEVIA.DataAccess.ExcelModule
{
    internal static class Constants
    {
        public const int MaxRegisterRowsToImport = 10000;
        public const int MaxNullRegisterRowsToImportBeforeQuitting = 100;
    }
}
