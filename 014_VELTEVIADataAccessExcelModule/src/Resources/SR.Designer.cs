namespace VELTEVIA.DataAccess.ExcelModule.Resources 
{
    internal class SR 
    {
		internal static System.Globalization.CultureInfo Culture 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.Culture;
			}
			set 
			{
                VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.Culture = value;
			}
		}
		
		internal static string ExceptionBudgetWorksheetNotFound 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionBudgetWorksheetNotFound);
			}
		}
		
		internal static string ExceptionCouldNotGetBudgetYear 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionCouldNotGetBudgetYear);
			}
		}
		
		internal static string ExceptionErrorImporting(string innerErrorMessage) 
		{
			string key = VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionErrorImporting;
			object[] values = new object[1];
			values[0] = innerErrorMessage;
            return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(key, values);
		}
		
		internal static string ExceptionExcelFileNotFound(string filename) 
		{
			string key = VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionExcelFileNotFound;
			object[] values = new object[1];
			values[0] = filename;
            return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(key, values);
		}
		
		internal static string ExceptionInvalidCategory(string categoryName) 
		{
			string key = VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionInvalidCategory;
			object[] values = new object[1];
			values[0] = categoryName;
            return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(key, values);
		}
		
		internal static string ExceptionRegisterSheetNotFound 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionRegisterSheetNotFound);
			}
		}
		
		internal static string ExceptionUnrecognizedFormat(string filename) 
		{
			string key = VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.ExceptionUnrecognizedFormat;
			object[] values = new object[1];
			values[0] = filename;
            return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(key, values);
		}
		
		internal static string FiletypeVELTEVIAExcel2_0 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.FiletypeVELTEVIAExcel2_0);
			}
		}
		
		internal static string FiletypeVELTEVIAExcel3_0 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.FiletypeVELTEVIAExcel3_0);
			}
		}
		
		internal static string FiletypeVELTEVIAExcel4_0 
		{
			get 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.GetString(VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.FiletypeVELTEVIAExcel4_0);
			}
		}
		
		internal class Keys 
		{
			private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(VELTEVIA.DataAccess.ExcelModule.Resources.SR));
			
			private static System.Globalization.CultureInfo _culture = null;
			
			internal const string ExceptionBudgetWorksheetNotFound = "ExceptionBudgetWorksheetNotFound";
			
			internal const string ExceptionCouldNotGetBudgetYear = "ExceptionCouldNotGetBudgetYear";
			
			internal const string ExceptionErrorImporting = "ExceptionErrorImporting";
			
			internal const string ExceptionExcelFileNotFound = "ExceptionExcelFileNotFound";
			
			internal const string ExceptionInvalidCategory = "ExceptionInvalidCategory";
			
			internal const string ExceptionRegisterSheetNotFound = "ExceptionRegisterSheetNotFound";
			
			internal const string ExceptionUnrecognizedFormat = "ExceptionUnrecognizedFormat";
			
			internal const string FiletypeVELTEVIAExcel2_0 = "FiletypeVELTEVIAExcel2_0";
			
			internal const string FiletypeVELTEVIAExcel3_0 = "FiletypeVELTEVIAExcel3_0";
			
			internal const string FiletypeVELTEVIAExcel4_0 = "FiletypeVELTEVIAExcel4_0";
			
			internal static System.Globalization.CultureInfo Culture 
			{
				get 
				{
					return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys._culture;
				}
				set 
				{
					VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys._culture = value;
				}
			}
			
			internal static string GetString(string key) 
			{
				return VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.resourceManager.GetString(key, VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys._culture);
			}
			
			internal static string GetString(string key, object[] args) 
			{
				string formatString = VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys.resourceManager.GetString(key, VELTEVIA.DataAccess.ExcelModule.Resources.SR.Keys._culture);
				formatString = string.Format(formatString, args);
				return formatString;
			}
		}
	}
}
