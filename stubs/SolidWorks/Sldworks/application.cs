// Stand-in for the SolidWorks application COM class of ProgID "Sldworks.application": part 107's job server loads
// Sldworks.dll and this type by that name and calls it late-bound (OpenDoc4, ActiveDoc, Save3, QuitDoc, CallBack);
// it is the SolidWorks stand-in of SolidWorks.Interop.sldworks.
namespace Sldworks
{
    public class application : SolidWorks.Interop.sldworks.SldWorksClass
    {
    }
}
