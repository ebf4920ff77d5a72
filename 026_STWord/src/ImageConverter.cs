/*
 * Converts pictures both ways between GDI+ Image objects and OLE IPictureDisp objects, using
 * AxHost's conversion helpers.
 */
using System.Drawing;
using System.Windows.Forms;
using stdole;

namespace STWord
{
    /// <summary>
    /// Derives from AxHost so its static methods can call AxHost's protected picture conversion
    /// helpers.
    /// </summary>
    public  class ImageConverter : AxHost
    {
        public ImageConverter(string pGUID): base(pGUID) { }

        public static IPictureDisp ImageToIPicDisp(Image value)
        {
            return (IPictureDisp)AxHost.GetIPictureDispFromPicture(value);
        }
        public static Image IPicDispToImage(IPictureDisp value)
        {
            return AxHost.GetPictureFromIPictureDisp(value);
        }
    }
}
