// Stand-in for the PLM client: the parts of the SmCad interop (part 069) that the checkout lacks.
// The event accessors (add_/remove_OnLFCOperation...) stand on ISmCADInterfaceEvents_EventProvider;
// C# cannot declare an event as an accessor pair on an interface, so this interface only marks the source.
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmCad
{
    [ComVisible(false), TypeLibType((short)16)]
    public interface ISmCADInterfaceEvents_Event { }
}
