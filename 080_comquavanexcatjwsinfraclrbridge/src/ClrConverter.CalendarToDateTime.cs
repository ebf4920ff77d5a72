namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;

    // The reverse of ConvertToJavaType(DateTime, ...): the calendar's instant read as the DateTime's
    // clock time in GMT; a null calendar leaves the DateTime as it was.
    public partial class ClrConverter
    {
        public static void BuildFromJavaType(java.util.GregorianCalendar iDate, ref DateTime oDate)
        {
            if (iDate != null)
                oDate = new DateTime(1970, 1, 1).AddMilliseconds(iDate.getTime().getTime());
        }
    }
}
