using System.Globalization;

namespace VELTEVIA.Shell.Resources
{
	internal class SR
	{
		/// <summary>
		/// Defines the string keys in the SR or Resources string table. It allows us to maintain
		/// a list of the string keys
		/// </summary>
		internal class Keys
		{
			/// <summary>
			/// Each value must match a resource name exactly, because lookups are case sensitive.
			/// </summary>
			internal const string DefaultDialogTitle = "DefaultDialogTitle";
			internal const string ErrorCorruptSettingsFileDetailText = "ErrorCorruptSettingsFileDetailText";
			internal const string ErrorCorruptSettingsFileInstruction = "ErrorCorruptSettingsFileInstruction";
			internal const string ErrorCouldNotFindStyleSet = "ErrorCouldNotFindStyleSet";
			internal const string TitleFormatString = "TitleFormatString";

			/// <summary>
			/// Gets or sets the culture to be used by the SR or Resources class
			/// </summary>
			internal static CultureInfo Culture
			{
				get { return _culture; }
				set { _culture = value; }
			}

			/// <summary>
			/// Gets the resource from the resource manager. This is a helper function.
			/// </summary>
			/// <param name="key">Resource key</param>
			/// <returns>Queried resource</returns>
			internal static string GetString(string key)
			{
				// Returns null when the key is absent in every culture the lookup falls back
				// through.
				return resourceManager.GetString(key, _culture);
			}

			/// <summary>
			/// Gets the resource from the resource manager. This is a helper function.
			/// </summary>
			/// <param name="key">Resource key</param>
			/// <param name="args">Arguments for the format string when being built</param>
			/// <returns>Queried resource</returns>
			internal static string GetString(string key, object[] args)
			{
				string text = resourceManager.GetString(key, _culture);
				// string.Format throws FormatException if the localized text has a placeholder
				// index beyond args, and ArgumentNullException if no resource is found for the
				// key.
				text = string.Format(text, args);

				return text;
			}

			/// <summary>
			/// The resource table is located by the full name of the SR type, so moving or renaming
			/// SR changes which resources are found.
			/// </summary>
			private static System.Resources.ResourceManager resourceManager =
				new System.Resources.ResourceManager(typeof(Resources.SR));
			/// <summary>
			/// A null culture makes the ResourceManager use the current thread's UI culture at each
			/// lookup, so changing Culture affects every later lookup.
			/// </summary>
			private static CultureInfo _culture = null;
		}

        internal static string DefaultDialogTitle
        {
            get
            {
                return Resources.SR.Keys.GetString(Resources.SR.Keys.DefaultDialogTitle);
            }
        }

		internal static string ErrorCorruptSettingsFileDetailText
		{
			get
			{
				return Resources.SR.Keys.GetString(Resources.SR.Keys.ErrorCorruptSettingsFileDetailText);
			}
		}

		internal static string ErrorCorruptSettingsFileInstruction
		{
			get 
			{ 
				return Resources.SR.Keys.GetString(Resources.SR.Keys.ErrorCorruptSettingsFileInstruction);
			}
		}

		internal static string ErrorCouldNotFindStyleSet(string styleSetFilename)
		{
			return Resources.SR.Keys.GetString(Resources.SR.Keys.ErrorCouldNotFindStyleSet, new object[] { styleSetFilename });
		}

        /// <summary>
        /// The budget name fills placeholder {0} of the localized title text.
        /// </summary>
        internal static string TitleFormatString(string currentBudgetName)
        {
            return Resources.SR.Keys.GetString(Resources.SR.Keys.TitleFormatString, new object[] { currentBudgetName });
        }

        /// <summary>
        /// Gets or sets the culture to be used by the SR or Resources class
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return Resources.SR.Keys.Culture; }
            set { Resources.SR.Keys.Culture = value; }
        }
	}
}
