#region

using System;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Date helpers, mostly working at the month level. The DateTime ones are extension methods,
	/// so both <c>DateTimeUtilities.GetFirstOfMonth(d)</c> and <c>d.GetFirstOfMonth()</c> work.
	/// </summary>
	public static class DateTimeUtilities {
		/// <summary>
		/// The first day of the month of <paramref name="date"/>, at midnight, e.g. 17 March 2010
		/// 14:30 gives 1 March 2010 00:00. The <see cref="DateTime.Kind"/> is kept.
		/// </summary>
		/// <param name="date">Any day of the month.</param>
		public static DateTime GetFirstOfMonth(this DateTime date) {
			return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
		}

		/// <summary>
		/// The last day of the month of <paramref name="date"/>, at midnight, e.g. any day of
		/// February 2012 gives 29 February 2012 00:00. The <see cref="DateTime.Kind"/> is kept.
		/// </summary>
		/// <param name="date">Any day of the month.</param>
		public static DateTime GetLastOfMonth(this DateTime date) {
			return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month), 0, 0, 0, date.Kind);
		}

		/// <summary>
		/// Compares two dates by year and month only: negative when <paramref name="date"/> is in an
		/// earlier month than <paramref name="other"/>, 0 when in the same month, positive when later.
		/// </summary>
		/// <param name="date">The first date.</param>
		/// <param name="other">The date to compare with.</param>
		public static int CompareByMonth(this DateTime date, DateTime other) {
			return MonthIndex(date).CompareTo(MonthIndex(other));
		}

		/// <summary>
		/// The number of calendar months from <paramref name="from"/> to <paramref name="to"/>,
		/// ignoring the day: March to May gives 2, May to March gives -2, the same month gives 0.
		/// </summary>
		/// <param name="from">The starting month.</param>
		/// <param name="to">The ending month.</param>
		public static int NumMonthsBetween(this DateTime from, DateTime to) {
			return MonthIndex(to) - MonthIndex(from);
		}

		/// <summary>
		/// True when <paramref name="date1"/> and <paramref name="date2"/> are at most
		/// <paramref name="days"/> days apart, in either order (the limit itself is included).
		/// </summary>
		/// <param name="days">The largest allowed separation in days.</param>
		/// <param name="date1">The first date.</param>
		/// <param name="date2">The second date.</param>
		public static bool AreDatesWithinDays(int days, DateTime date1, DateTime date2) {
			return Math.Abs((date1 - date2).TotalDays) <= days;
		}

		/// <summary>
		/// Returns <paramref name="date"/> moved to day <paramref name="day"/> of the same month,
		/// keeping the time of day and <see cref="DateTime.Kind"/>. Throws
		/// <see cref="ArgumentOutOfRangeException"/> if the month has no such day.
		/// </summary>
		/// <param name="date">The date to change.</param>
		/// <param name="day">The day of the month, from 1 to the month's length.</param>
		public static DateTime SetDay(this DateTime date, int day) {
			DateTime newDate = new DateTime(date.Year, date.Month, day, 0, 0, 0, date.Kind);
			return newDate.Add(date.TimeOfDay);
		}

		/// <summary>
		/// Counts months from year 0 so two dates can be compared or subtracted by month.
		/// </summary>
		private static int MonthIndex(DateTime date) {
			return date.Year * 12 + date.Month - 1;
		}
	}
}
