/*
 * Converts images between System.Drawing and COM IPictureDisp form by subclassing AxHost, only to
 * reach its protected static picture helpers.
 */
using Microsoft.VisualBasic;
using System.Drawing;
using System.Windows.Forms;
using stdole;
namespace STExcelX
{
    public class ImageConverter : AxHost
    {
        public ImageConverter(string pGUID) : base(pGUID)
        {
        }
        public static stdole.IPictureDisp ImageToIPicDisp(System.Drawing.Image value)
        {
            // The AxHost helper returns object, so the cast to IPictureDisp is needed.
            return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(value);
        }
        public static System.Drawing.Image IPicDispToImage(stdole.IPictureDisp value)
        {
            return (System.Drawing.Image)AxHost.GetPictureFromIPictureDisp(value);
        }
    }
}
