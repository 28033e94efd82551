/*
 * Converts between DateTime and the fixed text form yyyy-MM-dd HH:mm:ss, with 24-hour time and no
 * fractional seconds, using the invariant culture.
 */
using System.Globalization;

namespace DataAccessLayer.Utilities
{
    public static class DateUtility
    {
        public static DateTime GetDate(string date)
        {
            // ParseExact throws on any string that does not match the pattern exactly, including a
            // missing seconds part.
            return DateTime.ParseExact(date, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static string GetString(DateTime date)
        {
            // Any milliseconds are dropped, so a round trip through GetDate loses sub-second
            // precision.
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", date);
        }
    }
}
