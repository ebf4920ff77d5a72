// Stand-in for the PLM client (SmartGatewayInternalPull COM server): the gateway's mapped filters,
// read from the session's store: the objects of the mapping class the host names, each giving a
// class (MAPPED_CLASS_ID) whose objects the filtered adds take.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalPull
{
    public interface ISmGatewayPullMappedFilters
    {
        int Count { get; }
        void Construct(SmSession session);
    }

    [ComImport, Guid("B7E9A8D1-42EE-11D2-BD22-00104B27975F"), CoClass(typeof(CoSmGatewayPullMappedFiltersClass))]
    public interface CoSmGatewayPullMappedFilters : ISmGatewayPullMappedFilters { }

    public class CoSmGatewayPullMappedFiltersClass : CoSmGatewayPullMappedFilters, ISmGatewayClassFilter
    {
        /// <summary>The class (by name) whose objects are the mapped filters.</summary>
        public static string FilterClassName = "Gateway Mapped Filter";
        readonly List<short> classIds = new List<short>();
        public int Count { get { return classIds.Count; } }

        public void Construct(SmSession session)
        {
            classIds.Clear();
            ISmClass c = session.MetaInfo.get_SmClassByName(FilterClassName);
            if (c == null) return;
            ISmQuery q = session.ObjectStore.NewQuery();
            q.QueryDefinition.Roles.Add(c.ClassId, "F");
            q.Run();
            for (int i = 0; i < q.QueryResult.RecordCount; i++) classIds.Add(q.QueryResult.get_ValueAsSmallInt("MAPPED_CLASS_ID", i));
        }

        public bool Accepts(ISmObject smObject)
        {
            foreach (short id in classIds)
                if (smObject.ClassId == id || (smObject.SmClass != null && smObject.SmClass.ChildOf(id))) return true;
            return false;
        }
    }
}
