namespace VELTEVIA.DataAccess.NativeModule.Resources
{
    internal class SR
    {
        internal class Keys
        {
            private static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(SR));
            private static System.Globalization.CultureInfo _culture = null;
            internal const string FileIsFromLaterVersionOfVELTEVIA = "FileIsFromLaterVersionOfVELTEVIA";
            internal const string FiletypeNative1_0 = "FiletypeNative1_0";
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
                return resourceManager.GetString(key, _culture);
            }
            internal static string GetString(string key, object[] args)
            {
                string result = resourceManager.GetString(key, _culture);
                result = string.Format(result, args);
                return result;
            }
        }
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
        internal static string FiletypeNative1_0
        {
            get
            {
                return SR.Keys.GetString("FiletypeNative1_0");
            }
        }
        internal static string FileIsFromLaterVersionOfVELTEVIA(string filename, string version)
        {
            return SR.Keys.GetString("FileIsFromLaterVersionOfVELTEVIA", new object[] {
                        filename,
                        version});
        }
    }
}
