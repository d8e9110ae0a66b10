/*
 * Looks up localized strings from resources named after the SR type. SR forwards to the nested
 * Keys class, which holds one shared ResourceManager and one culture; setting Culture affects all
 * later lookups, and null lets ResourceManager use the current UI culture.
 */
using System.Resources;
using System.Globalization;

namespace VELTEVIA.CommonServicesModule.Resources 
{
	internal class SR
	{

		public SR() {}

		internal static CultureInfo Culture
		{

			get 
			{
				return Keys.Culture;
			}

			set 
			{
				Keys.Culture = value;
			}

		} // Culture
		
		internal static string FileSettings
		{
			get 
			{
				return Keys.GetString("FileSettings");
			}
		}

		

		internal class Keys
		{

			private static ResourceManager resourceManager = new ResourceManager(typeof(SR));
			private static CultureInfo _culture = null;

			internal const string FileSettings = "FileSettings";

			public Keys() {}

			internal static CultureInfo Culture
			{
				get
				{
					return _culture;
				}

				set 
				{
					_culture = value;
				}

			} // Culture

			internal static string GetString(string key)
			{

				return resourceManager.GetString(key, _culture);

			} // GetString

			internal static string GetString(string key, object[] args)
			{

				string format = resourceManager.GetString(key, _culture);
				// A missing resource yields a null format, which string.Format rejects with an
				// exception.
				string str = string.Format(format, args);
				return str;

			} // GetString

		} // Keys 

	} // SR
} // VELTEVIA.CommonServicesModule.Resources
