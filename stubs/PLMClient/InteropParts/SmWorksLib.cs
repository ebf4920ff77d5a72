// Stand-in for the PLM client: the parts of the SmWorksLib interop (part 095) that the checkout lacks.
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmWorksLib
{
    [ComVisible(false), TypeLibType((short)16)]
    public interface _ISmWorksAdaptorEvents_Event { }

    [ComImport, Guid("D0B9D85F-1F52-4022-9D33-A5CEEF14B25C"), CoClass(typeof(SmWorksAdaptorClass))]
    public interface SmWorksAdaptor : ISmWorksAdaptor, _ISmWorksAdaptorEvents_Event { }
}
