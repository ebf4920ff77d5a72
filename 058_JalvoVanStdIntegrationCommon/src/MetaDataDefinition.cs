/*
 * Declares the metadata model: a group type holds groups, a group holds properties, and a property
 * lists its mappings; a CAD file type holds managed classes with icons. A property decides its
 * relevance from a document node, and a mapping decides its relevance from a behavior string.
 */
using System.Collections.Generic;
using JalvoVan.Std.Integration.Common.Services;

namespace JalvoVan.Std.Integration.Common
{
    public interface IMetaDataGroup
    {
        string Name{get;}
        IMetaDataProperties Properties { get; }
    }

    public interface IMetaDataGroupType
    {
        IMetaDataGroups Groups{get;}
        string Name{get;}
    }

    public interface IMetaDataCadFileType
    {
        int Id{get;}
        string Name{get;}
        string DisplayName{get;}
        IMetaDataManagedClasses MetaDataManagedClasses{get;}
        string DefaultClassName{get;}
        string Behavior{get;}
    }

    public interface IMetaDataManagedClass
    {
        string Name{get;}
        bool Default{get;}
        IClassIcon ClassIcon{get;}
        string CadFileType{get;}
    }

    public interface IMetaDataMapping
    {
        /// <summary>
        /// Mapping ids are short, unlike the int ids of properties and file types.
        /// </summary>
        short Id{get;}
        string Name{get;}
        bool Updateable { get; }
        object DefaultValue{get;}
        short Size{get;}
        short MaxLenght{get;}
        bool IsRelevantFor(string behavior);   
    }

    public interface IMetaDataProperty
    {
        string Name{get;}
        bool Updateable{get;}
        int Id{get;}
        IList<IMetaDataMapping> Attributes{get;}
        bool IsRelevantFor(IDocumentNode node);

    }
}
