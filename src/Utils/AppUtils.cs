/*
 * Static helpers for parsing strings, null checks and reading the clock. The numeric parsers
 * return -1 on failure instead of throwing, so callers cannot tell a bad string from a real -1.
 */
using System;
using System.Web;

namespace eSalesPro.Utils
{
    public static class AppUtils
    {
        public static int strToInt(String str)
        {
            int n = -1;
            // TryParse sets n to 0 on failure, so -1 is assigned again. For example, "12a" gives
            // -1 while "42" gives 42.
            if (!int.TryParse(str, out n))
            {
                n = -1;
            }
            return n;
        }
        public static double strToDouble(String str)
        {
            double n = -1;
            if (!double.TryParse(str, out n))
            {
                n = -1;
            }
            return n;
        }

        public static decimal strToDecimal(String str)
        {
            decimal n = -1;
            if (!decimal.TryParse(str, out n))
            {
                n = -1;
            }
            return n;
        }

        public static DateTime strToDateTime(String str)
        {
            // Unlike the numeric parsers, bad text throws a FormatException, while a null string
            // gives DateTime.MinValue.
            return Convert.ToDateTime(str);
           
        }
        public static String intTostr(int value)
        {
            return value.ToString();
        }
        public static bool isNullorEmpty(string str)
        {
            // Whitespace such as " " is not treated as empty.
            if (str == null || str == "")
            {
                return true;
            }
            return false;
        }

        public static bool isNotNullObject(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return true;
        }

        public static DateTime getCurrentUtcTime()
        {
            return DateTime.UtcNow;
        }
        public static DateTime getCurrentTime()
        {
            return DateTime.Now;
        }
        public static DateTime getDateWithoutTime()
        {
            return DateTime.Now.Date;
        }
    }
}
