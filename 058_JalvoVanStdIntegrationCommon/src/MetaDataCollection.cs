/*
 * Declares string-keyed collections of CAD file types and group types and an int-keyed collection
 * of properties, each with lookups by name, behavior or id.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IMetaDataCadFileTypes : IDictionary<string, IMetaDataCadFileType>
    {
        IMetaDataManagedClass FindManagedClass(string className);
        IMetaDataCadFileType GetCadFileTypeByBehavior(string behavior);
    }

    public interface IMetaDataGroupTypes : IDictionary<string, IMetaDataGroupType>
    {
        IMetaDataProperty FindProperty (int propertyId);
        /// <summary>
        /// Looks up a property by its path of group type, group and property name.
        /// </summary>
        IMetaDataProperty FindProperty (string groupTypeName, string groupName, string propertyName);
        string IntegrationName {get;}       
    }

    public interface IMetaDataProperties : IDictionary<int, IMetaDataProperty>
    {
        string[] PropertyList {get;}
        IMetaDataProperty GetPropertyByName(string name);
    }
}
