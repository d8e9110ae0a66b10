/*
 * Checks and repairs category names, in which a colon is never allowed.
 */
using System;

namespace VELTEVIA.Data
{
    public static class CategoryNameUtilities
    {
        public static bool IsNameValid(String name)
        {
            return CategoryNameUtilities.IsNameValid(name, false);
        }
        public static bool IsNameValid(String name, bool allowEmpty)
        {
            // Null or empty fails unless allowEmpty is true, in which case null passes.
            if (!allowEmpty && String.IsNullOrEmpty(name))
                return false;
            if (name != null && name.Contains(":"))
                return false;
            return true;
        }

        public static String MakeNameValid(String name)
        {
            // Null or empty returns null; for example, " Food:Out " becomes "Food-Out".
            if (String.IsNullOrEmpty(name))
                return null;
            name = name.Trim();
            name = name.Replace(":", "-");
            return name;
        }

    }
}
