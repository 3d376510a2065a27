/*
 * Both methods use the one shared PersianCalendar, so text from ToShamsi parses back to the same
 * day at midnight.
 */
using System;
using System.Globalization;

namespace DORSANEX.CommonLibrary
{
    /// <summary>Dates between the Gregorian calendar and the Persian (Shamsi) "yyyy/MM/dd" text the users see.</summary>
    public static class AHelper
    {
        private static readonly PersianCalendar Persian = new PersianCalendar();

        public static string ToShamsi(DateTime date)
        {
            // Pads each part: a year of 999 prints as 0999, and a month of 7 as 07.
            return string.Format("{0:0000}/{1:00}/{2:00}", Persian.GetYear(date), Persian.GetMonth(date), Persian.GetDayOfMonth(date));
        }

        public static DateTime ToMiladi(string shamsi)
        {
            // Accepts / or - as the separator and ignores parts beyond three; fewer than three
            // parts throws IndexOutOfRange, and non-digits throw FormatException.
            string[] parts = shamsi.Trim().Split('/', '-');
            return Persian.ToDateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0, 0, 0, 0);
        }
    }
}
