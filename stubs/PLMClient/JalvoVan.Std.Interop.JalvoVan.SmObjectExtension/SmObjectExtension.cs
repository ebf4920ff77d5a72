// Stand-in for the PLM client (SmObjectExtension COM server): the link behaviors that decide whether
// a link may be inserted under, or deleted from, an object. An object whose STATE is one of the
// behavior's LockedStates (as the host sets them) takes no insert and no delete.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Interop.JalvoVan.SmObjectExtension
{
    public interface ISmObjectExtensionInsert { bool IsOperationAllowed(); }
    public interface ISmObjectExtensionDelete { bool IsOperationAllowed(); }
    public interface ISmObjectExtensionLinkInsert { void SetupLinkAndObjects(ISmObject parent, ISmObject link, ISmObject child); }
    public interface ISmObjectExtensionLinkDelete { void SetupLinkAndObjects(ISmObject parent, ISmObject link, ISmObject child, ISmObject reserved); }

    public class SmLinkBehaviorClass : ISmObjectExtensionInsert, ISmObjectExtensionDelete, ISmObjectExtensionLinkInsert, ISmObjectExtensionLinkDelete
    {
        public readonly List<int> LockedStates = new List<int>();
        ISmObject parent;
        public void SetupLinkAndObjects(ISmObject parent, ISmObject link, ISmObject child) { this.parent = parent; }
        public void SetupLinkAndObjects(ISmObject parent, ISmObject link, ISmObject child, ISmObject reserved) { this.parent = parent; }
        bool ISmObjectExtensionInsert.IsOperationAllowed() { return Allowed(); }
        bool ISmObjectExtensionDelete.IsOperationAllowed() { return Allowed(); }
        bool Allowed()
        {
            if (parent == null) return false;
            object state = parent.get_Value("STATE");
            return state == null || state is System.DBNull || !LockedStates.Contains(System.Convert.ToInt32(state));
        }
    }

    [ComImport, Guid("EABCDBA1-4411-11D2-BD22-00104B27975F"), CoClass(typeof(SmPartHierarchicalLinkBehaviorClass))]
    public interface SmPartHierarchicalLinkBehavior : ISmObjectExtensionInsert { }
    public class SmPartHierarchicalLinkBehaviorClass : SmLinkBehaviorClass, SmPartHierarchicalLinkBehavior { }

    [ComImport, Guid("EABCDBA2-4411-11D2-BD22-00104B27975F"), CoClass(typeof(SmSpecificationLinkBehaviorClass))]
    public interface SmSpecificationLinkBehavior : ISmObjectExtensionInsert { }
    public class SmSpecificationLinkBehaviorClass : SmLinkBehaviorClass, SmSpecificationLinkBehavior { }
}
