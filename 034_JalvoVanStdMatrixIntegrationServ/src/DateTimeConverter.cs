/*
 * Formats a DateTime as text in a fixed year.month.day hour:minute:second pattern.
 */
using System;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
    class DateTimeConverter
    {
        public static string ConvertToMatrixTimeFormat(DateTime value)
        {
            return value.ToString("yyyy.MM.dd HH:mm:ss");
        }
    }
}
