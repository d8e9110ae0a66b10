#region

using System;
using System.Globalization;

#endregion

namespace Pelberia.Utilities {
	/// <summary>
	/// Helpers for money amounts and currency text, all following the current culture.
	/// </summary>
	public static class CurrencyUtilities {
		/// <summary>
		/// Rounds <paramref name="value"/> to the number of decimal places the current culture uses
		/// for currency (2 for en-US, 0 for ja-JP). Halves round away from zero, so 1.005 gives 1.01.
		/// </summary>
		/// <param name="value">The amount to round.</param>
		/// <returns>The rounded amount.</returns>
		public static decimal RoundBasedOnCulture(decimal value) {
			return Math.Round(value, NumberFormatInfo.CurrentInfo.CurrencyDecimalDigits, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Converts <paramref name="value"/> to a decimal and rounds it to the current culture's
		/// currency decimal places. The conversion keeps 15 significant digits, which drops floating
		/// point noise such as 600.5999999999999998 (it becomes 600.60 in en-US).
		/// </summary>
		/// <param name="value">The amount to round.</param>
		/// <returns>The rounded amount as a decimal.</returns>
		public static decimal RoundBasedOnCulture(double value) {
			return RoundBasedOnCulture(Convert.ToDecimal(value));
		}

		/// <summary>
		/// True when <paramref name="value"/>, ignoring leading white space, starts with the current
		/// culture's currency symbol, e.g. "$12" in en-US. False for null.
		/// </summary>
		/// <param name="value">The text to test.</param>
		public static bool StartsWithCurrencySymbol(string value) {
			if(value == null) {
				return false;
			}
			string symbol = NumberFormatInfo.CurrentInfo.CurrencySymbol;
			if(string.IsNullOrEmpty(symbol)) {
				return false;
			}
			return value.TrimStart().StartsWith(symbol, StringComparison.Ordinal);
		}

		/// <summary>
		/// Returns the text after a leading currency symbol, trimmed, e.g. "$12.50" gives "12.50"
		/// in en-US. Text that does not start with the symbol (including null) is returned unchanged.
		/// </summary>
		/// <param name="value">The text to strip.</param>
		public static string GetStringAfterCurrencySymbol(string value) {
			if(!StartsWithCurrencySymbol(value)) {
				return value;
			}
			string symbol = NumberFormatInfo.CurrentInfo.CurrencySymbol;
			return value.TrimStart().Substring(symbol.Length).Trim();
		}

		/// <summary>
		/// Formats <paramref name="amount"/> the way the current culture formats currency, but
		/// without the currency symbol and with a leading minus sign for negatives: in en-US
		/// 1234.5 gives "1,234.50" and -5 gives "-5.00".
		/// </summary>
		/// <param name="amount">The amount to format.</param>
		public static string GetNumberStringWithoutSymbol(decimal amount) {
			NumberFormatInfo current = NumberFormatInfo.CurrentInfo;
			NumberFormatInfo format = (NumberFormatInfo)current.Clone();
			format.NumberDecimalDigits = current.CurrencyDecimalDigits;
			format.NumberDecimalSeparator = current.CurrencyDecimalSeparator;
			format.NumberGroupSeparator = current.CurrencyGroupSeparator;
			format.NumberGroupSizes = current.CurrencyGroupSizes;
			// Pattern 1 is "-n".
			format.NumberNegativePattern = 1;
			return amount.ToString("N", format);
		}

		/// <summary>
		/// Returns a custom numeric format string built from '#' and '0' placeholders, with
		/// thousands grouping and as many decimal places as the current culture uses for currency,
		/// e.g. "#,##0.00" (or "#,##0" for a culture without currency decimals). The separators
		/// themselves come from the culture used when the string is applied.
		/// </summary>
		public static string GetNumericPoundSignFormatString() {
			int digits = NumberFormatInfo.CurrentInfo.CurrencyDecimalDigits;
			if(digits <= 0) {
				return "#,##0";
			}
			return "#,##0." + new string('0', digits);
		}
	}
}
