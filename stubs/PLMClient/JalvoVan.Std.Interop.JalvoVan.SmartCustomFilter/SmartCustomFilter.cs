// Stand-in for the PLM client (SmartCustomFilter COM server): custom filter sets that the callers
// attach to query definitions.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter
{
    public interface ISmRawCustomFilter { string Name { get; } string Condition { get; } }

    public class SmRawCustomFilterClass : ISmRawCustomFilter
    {
        public string Name { get; set; }
        public string Condition { get; set; }
    }

    public interface ISmRawCustomFilters { int Count { get; } ISmRawCustomFilter this[int index] { get; } void Add(ISmRawCustomFilter filter); }
    public class SmRawCustomFiltersClass : List<ISmRawCustomFilter>, ISmRawCustomFilters { }

    public interface ISmRawFilterService { ISmRawCustomFilters NewCustomFilters(); }

    [ComImport, Guid("D9ABCAF1-4400-11D2-BD22-00104B27975F"), CoClass(typeof(SmRawFilterServiceClass))]
    public interface SmRawFilterService : ISmRawFilterService { }

    public class SmRawFilterServiceClass : SmRawFilterService
    {
        public ISmRawCustomFilters NewCustomFilters() { return new SmRawCustomFiltersClass(); }
    }
}
