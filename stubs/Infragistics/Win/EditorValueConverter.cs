// A plain stand-in for the Infragistics control suite, which cannot be had. Written from the
// program's calls; it holds only the members that the projects here use.
using System;
using System.Globalization;

namespace Infragistics.Win
{
    /// <summary>
    /// Turns an edited value (usually text) into a value of the owner's data type.
    /// </summary>
    internal static class EditorValueConverter
    {
        /// <summary>
        /// Converts <paramref name="value"/> to <paramref name="type"/> in the current culture.
        /// Blank text becomes null for reference and nullable types, and the type's zero value
        /// (0, false...) for other value types. Numbers may carry the currency symbol and group
        /// separators. A value that cannot be converted is returned unchanged; a null type
        /// leaves the value as it is.
        /// </summary>
        public static object ToType(object value, Type type)
        {
            if (type == null || type == typeof(object) || value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value is DBNull)
            {
                return target.IsValueType && target == type ? Activator.CreateInstance(target) : null;
            }
            string text = value as string;
            if (text != null)
            {
                if (text.Trim().Length == 0)
                {
                    if (target == typeof(string))
                    {
                        return text;
                    }
                    return target.IsValueType && target == type ? Activator.CreateInstance(target) : null;
                }
                if (IsNumber(target))
                {
                    decimal number;
                    if (Decimal.TryParse(text.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                    {
                        return Convert.ChangeType(number, target, CultureInfo.CurrentCulture);
                    }
                    return value;
                }
                if (target == typeof(DateTime))
                {
                    DateTime date;
                    if (DateTime.TryParse(text.Trim(), CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                    {
                        return date;
                    }
                    return value;
                }
                if (target.IsEnum)
                {
                    try
                    {
                        return Enum.Parse(target, text.Trim(), true);
                    }
                    catch (ArgumentException)
                    {
                        return value;
                    }
                }
            }
            if (target == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            try
            {
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (FormatException)
            {
                return value;
            }
            catch (OverflowException)
            {
                return value;
            }
        }

        static bool IsNumber(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
