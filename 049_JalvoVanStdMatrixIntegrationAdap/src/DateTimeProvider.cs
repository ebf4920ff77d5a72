using System;

namespace JalvoVan.Std.MatrixIntegration.AdapletSessionManager {
    /// <summary>
    /// Local date with no time part, so comparisons change only once per day.
    /// </summary>
    class DateTimeProvider : IDateTimeProvider {
        public DateTime Today {
            get { return DateTime.Today; }
        }
    }
}
