/*
 * Supplies localized text for the surrounding library, chiefly scheduling-frequency labels, an
 * edit-split button caption and category-move prompts. Each public member of SR passes a constant
 * key from SR.Keys to Keys.GetString, which asks one shared ResourceManager for that key in the
 * culture held in the static Keys._culture field. SR.Culture and Keys.Culture both read and write
 * that same field, so setting either changes every later lookup. Keys whose text holds
 * placeholders are filled in with String.Format after the lookup.
 */
using System;
using System.Globalization;
using System.Resources;

namespace VELTEVIA.CommonDataManip.Resources
{
    public class SR
    {
        // Culture used to look up the localized strings.
        // There should only ever be one of these at any given time.
        public static CultureInfo Culture
        {
            // Reads and writes pass straight through to Keys.Culture, so SR and SR.Keys share a
            // single culture setting.
            get { return SR.Keys.Culture; }
            set { SR.Keys.Culture = value; }
        }
      
        /// <summary>
        /// Each constant's value equals its own name, so a resource entry must carry exactly that
        /// name to be found.
        /// </summary>
        public class Keys
        {
            // used as keys for resources: use above properties to access
				public const string EditSplitButtonText = "EditSplitButtonText";
				public const string FrequencyDaily = "FrequencyDaily";
				public const string FrequencyEvery3Months = "FrequencyEvery3Months";
				public const string FrequencyEvery4Months = "FrequencyEvery4Months";
				public const string FrequencyEvery4Weeks = "FrequencyEvery4Weeks";
				public const string FrequencyEveryOtherMonth = "FrequencyEveryOtherMonth";
				public const string FrequencyEveryOtherWeek = "FrequencyEveryOtherWeek";
				public const string FrequencyEveryOtherYear = "FrequencyEveryOtherYear";
				public const string FrequencyMonthly = "FrequencyMonthly";
				public const string FrequencyTwiceAMonth = "FrequencyTwiceAMonth";
				public const string FrequencyTwiceAYear = "FrequencyTwiceAYear";
				public const string FrequencyWeekly = "FrequencyWeekly";
				public const string FrequencyYearly = "FrequencyYearly";
				public const string ChooseMasterCategoryForMove = "ChooseMasterCategoryForMove";
				public const string ConfirmNewMasterCategoryForMove = "ConfirmNewMasterCategoryForMove";

            // To enable localized strings, use the following static property on the Keys class. 
            // There should only ever be one of these at any given time.
            public static CultureInfo Culture
            {
                get { return _culture; }
                set { _culture = value; }
            }

            public static string GetString(string key)
            {
                // While _culture is null, ResourceManager uses the current thread's UI culture; a
                // key found in no fallback resource returns null.
                return resourceManager.GetString(key, _culture);
            }

            public static string GetString(string key, object[] args)
            {
                string format = resourceManager.GetString(key, _culture);
                // The resource text's {0}, {1} placeholders take args in array order; a
                // placeholder index beyond the array length makes String.Format throw
                // FormatException, and a null lookup result makes it throw ArgumentNullException.
                format = String.Format(format, args);
                return format;
            }

            /// <summary>
            /// Built once from typeof(SR), it looks for resources named after SR's full type name
            /// in SR's assembly and serves every lookup in the class.
            /// </summary>
            static ResourceManager resourceManager = new ResourceManager(typeof(SR));
            /// <summary>
            /// Null means no explicit culture, so lookups follow the thread's UI culture until
            /// Culture is set.
            /// </summary>
            static CultureInfo _culture = null;
        }

      
        /// <summary>
        /// The string is looked up again on every read and never cached, so a culture change shows
        /// up on the next read.
        /// </summary>
        public static string EditSplitButtonText
        {
            get { return SR.Keys.GetString(SR.Keys.EditSplitButtonText); }
        }

        public static string FrequencyDaily
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyDaily); }
        }

        public static string FrequencyEvery3Months
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEvery3Months); }
        }

        public static string FrequencyEvery4Months
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEvery4Months); }
        }

        public static string FrequencyEvery4Weeks
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEvery4Weeks); }
        }

        public static string FrequencyEveryOtherMonth
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEveryOtherMonth); }
        }

        public static string FrequencyEveryOtherWeek
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEveryOtherWeek); }
        }

        public static string FrequencyEveryOtherYear
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyEveryOtherYear); }
        }

        public static string FrequencyMonthly
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyMonthly); }
        }

        public static string FrequencyTwiceAMonth
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyTwiceAMonth); }
        }

        public static string FrequencyTwiceAYear
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyTwiceAYear); }
        }

        public static string FrequencyWeekly
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyWeekly); }
        }

        public static string FrequencyYearly
        {
            get { return SR.Keys.GetString(SR.Keys.FrequencyYearly); }
        }

        public static string ChooseMasterCategoryForMove(string subCategory)
        {
            // The one-element array makes subCategory fill the resource's {0} placeholder.
            object[] param0 = new object[] { subCategory };
            return SR.Keys.GetString(SR.Keys.ChooseMasterCategoryForMove, param0);
        }

        public static string ConfirmNewMasterCategoryForMove(string masterCategory, string subCategory)
        {
            // Order matters: masterCategory fills {0} and subCategory fills {1} in the resource
            // text.
            object[] param0 = new object[] { masterCategory, subCategory };
            return SR.Keys.GetString(SR.Keys.ConfirmNewMasterCategoryForMove, param0);
        }
    }
}
