// Stand-in for the PLM client (SmIntegrationTools COM server): the CAD property mappings of an
// integration: per application, property group types hold groups of properties, each mapped to class
// attributes. The host fills the store.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Interop.JalvoVan.SmIntegrationTools
{
    public interface ISmClassMapping { short ClassId { get; } ISmClassAttribute Attribute { get; } }
    public class SmClassMappingClass : ISmClassMapping { public short ClassId { get; set; } public ISmClassAttribute Attribute { get; set; } }

    public interface ISmClassMappings { int Count { get; } ISmClassMapping this[int index] { get; } }
    public class SmClassMappingsClass : List<ISmClassMapping>, ISmClassMappings { }

    public interface ISmGroupProperty { string Name { get; } ISmPropertyGroup Group { get; } ISmClassMappings Mappings { get; } }
    public class SmGroupPropertyClass : ISmGroupProperty
    {
        public string Name { get; set; }
        public ISmPropertyGroup Group { get; set; }
        public SmClassMappingsClass MappingList = new SmClassMappingsClass();
        public ISmClassMappings Mappings { get { return MappingList; } }
    }

    public interface ISmGroupProperties { int Count { get; } ISmGroupProperty this[int index] { get; } }
    public class SmGroupPropertiesClass : List<ISmGroupProperty>, ISmGroupProperties { }

    public interface ISmPropertyGroup { string Name { get; } ISmGroupProperties Properties { get; } }
    public class SmPropertyGroupClass : ISmPropertyGroup
    {
        public string Name { get; set; }
        public SmGroupPropertiesClass PropertyList = new SmGroupPropertiesClass();
        public ISmGroupProperties Properties { get { return PropertyList; } }
        /// <summary>Adds a property of this group (host side).</summary>
        public SmGroupPropertyClass AddProperty(string name)
        {
            SmGroupPropertyClass p = new SmGroupPropertyClass { Name = name, Group = this };
            PropertyList.Add(p);
            return p;
        }
    }

    public interface ISmPropertyGroups { int Count { get; } ISmPropertyGroup this[int index] { get; } }
    public class SmPropertyGroupsClass : List<ISmPropertyGroup>, ISmPropertyGroups { }

    public interface ISmPropertyGroupType { string Name { get; } ISmPropertyGroups Groups { get; } }
    public class SmPropertyGroupTypeClass : ISmPropertyGroupType
    {
        public string Name { get; set; }
        public SmPropertyGroupsClass GroupList = new SmPropertyGroupsClass();
        public ISmPropertyGroups Groups { get { return GroupList; } }
    }

    public interface ISmPropertyGroupTypes { int Count { get; } ISmPropertyGroupType this[int index] { get; } ISmPropertyGroupType ItemByName(string name); }
    public class SmPropertyGroupTypesClass : List<ISmPropertyGroupType>, ISmPropertyGroupTypes
    {
        public ISmPropertyGroupType ItemByName(string name) { return Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase)); }
    }

    [Guid("FDEF0ED1-4744-11D2-BD22-00104B27975F")]
    public interface ISmIntegrationStore { ISmPropertyGroupTypes GetGroupTypesForApplication(string applicationName); }

    [ComImport, Guid("FDEF0ED1-4744-11D2-BD22-00104B27975F"), CoClass(typeof(SmIntegrationStoreClass))]
    public interface SmIntegrationStore : ISmIntegrationStore { }

    public class SmIntegrationStoreClass : SmIntegrationStore
    {
        public readonly Dictionary<string, SmPropertyGroupTypesClass> Applications = new Dictionary<string, SmPropertyGroupTypesClass>(StringComparer.OrdinalIgnoreCase);
        public ISmPropertyGroupTypes GetGroupTypesForApplication(string applicationName)
        {
            SmPropertyGroupTypesClass t;
            return Applications.TryGetValue(applicationName, out t) ? t : new SmPropertyGroupTypesClass();
        }
    }
}
