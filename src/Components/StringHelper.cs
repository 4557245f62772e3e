/*
 * Extension methods that turn input text into numbers and dates, returning fallback values instead
 * of throwing; UserHandler uses getNumFromString to match search text against UserID.
 */
using System;
using System.Web;

namespace BraviRa.Components
{
    public static class StringHelper
    {
        /// <summary>
        /// Empty or unparseable input gives 0; " 42 " gives 42 after Trim, while "4a" or a value
        /// beyond int range gives 0.
        /// </summary>
        public static int getNumFromString(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return 0;
            }
            else
            {
                int result;
                int.TryParse(input.Trim(), out result);
                return result;
            }
        }
        /// <summary>
        /// Parses with the current culture; empty or unparseable input gives 0.
        /// </summary>
        public static decimal getDecimalFromString(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return 0;
            }
            else
            {
                decimal result;
                decimal.TryParse(input.Trim(), out result);
                return result;
            }
        }
        public static DateTime getDateTimeFromString(this string input)
        {
            // The default format expects eight digits: four-digit year, then two-digit month and
            // day.
            return getDateTimeFromString(input, "yyyyMMdd");
        }
        public static DateTime getDateTimeFromString(this string input, string format)
        {
            // Empty input gives the current time; non-empty unparseable input gives
            // DateTime.MinValue, the value TryParseExact leaves on failure.
            if (string.IsNullOrEmpty(input))
            {
                return DateTime.Now;
            }
            else
            {
                DateTime result;
                DateTime.TryParseExact(input.Trim(), format, new System.Globalization.CultureInfo("zh-CN"), System.Globalization.DateTimeStyles.None, out result);
                return result;
            }
        }
        /// <summary>
        /// Accepts any string of length one or more.
        /// </summary>
        public static bool IsPasswordStrongEnough(this string pwd)
        {
            if (pwd.Length > 0)
                return true;
            else
                return false;
        }
    }
}
