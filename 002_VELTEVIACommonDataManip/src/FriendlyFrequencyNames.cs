/*
 * Turns a scheduled-transaction frequency into its display text from the resource class. The
 * string overload parses an enum member name and delegates to the enum overload, which maps each
 * known member to its resource string.
 */
using VELTEVIA.Data;
using VELTEVIA.CommonDataManip.Resources;

namespace VELTEVIA.CommonDataManip
{
    public static class FriendlyFrequencyNames
    {
        public static string GetFriendlyName(string frequencyEnumName)
        {
            // The name is parsed case-insensitively, so "weekly" and "WEEKLY" both give Weekly. An
            // unknown name makes Enum.Parse throw. A numeric string such as "99" parses to an
            // undefined value, which then reaches the default case below.
            return GetFriendlyName((ScheduledTransactionFrequency)System.Enum.Parse(typeof(ScheduledTransactionFrequency), frequencyEnumName, true));
        }
        public static string GetFriendlyName(ScheduledTransactionFrequency frequency)
        {
            switch (frequency)
            {
                case ScheduledTransactionFrequency.Daily:
                    return SR.FrequencyDaily;
                case ScheduledTransactionFrequency.EveryOtherMonth:
                    return SR.FrequencyEveryOtherMonth;
                case ScheduledTransactionFrequency.EveryOtherWeek:
                    return SR.FrequencyEveryOtherWeek;
                case ScheduledTransactionFrequency.EveryOtherYear:
                    return SR.FrequencyEveryOtherYear;
                case ScheduledTransactionFrequency.Every3Months:
                    return SR.FrequencyEvery3Months;
                case ScheduledTransactionFrequency.Every4Months:
                    return SR.FrequencyEvery4Months;
                case ScheduledTransactionFrequency.Every4Weeks:
                    return SR.FrequencyEvery4Weeks;
                case ScheduledTransactionFrequency.Monthly:
                    return SR.FrequencyMonthly;
                case ScheduledTransactionFrequency.Weekly:
                    return SR.FrequencyWeekly;
                case ScheduledTransactionFrequency.Yearly:
                    return SR.FrequencyYearly;
                case ScheduledTransactionFrequency.TwiceAMonth:
                    return SR.FrequencyTwiceAMonth;
                case ScheduledTransactionFrequency.TwiceAYear:
                    return SR.FrequencyTwiceAYear;
                // Thrown for any value without a case here, such as an integer cast to the enum or
                // a member with no mapping.
                default:
                    throw new System.Exception("Unrecognized frequency");
            }
        }
    }
}
