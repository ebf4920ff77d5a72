/*
 * Resolves a difference from UTC in minutes, where zero stands for the local machine's current
 * offset.
 */
using System;

namespace JalvoVan.Std.ReportConnector.OleDbProvider {
    internal class TimeZoneProvider {
        public static int GetDifferenceInMinutes(int userValue) {
            if (userValue == 0) {
                // Example: local time at UTC+2 gives 120.
                TimeSpan dif = TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow);
                return (int)dif.TotalMinutes;
            } else {
                // Any non-zero value, negative ones included, is returned unchanged.
                return userValue;
            }
        }
    }
}
