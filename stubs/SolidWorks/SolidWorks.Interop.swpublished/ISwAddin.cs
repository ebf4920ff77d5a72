// Stand-in for SolidWorks' published add-in interop (SolidWorks.Interop.swpublished ISwAddin): what SolidWorks calls
// on an add-in when it loads (with itself and the add-in's cookie) and unloads it.
namespace SolidWorks.Interop.swpublished
{
    public interface ISwAddin
    {
        bool ConnectToSW(object ThisSW, int Cookie);
        bool DisconnectFromSW();
    }
}
