/*
 * Typed list collections for the VC common layer. Each concrete collection derives from the
 * List-based generic base and also implements a matching IList interface of its element interface,
 * so callers can hold it by interface. Every class carries its own Serializable mark.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.VC.Common.Collections;

namespace JalvoVan.Std.VC.Common.Collections
{
    /// <summary>Base of the VC.Common typed collections.</summary>
    [Serializable]
    internal class CollectionBase<T> : List<T>
    {
    }
}

namespace JalvoVan.Std.VC.Common
{
    internal interface IObjectIdentifierCollection : IList<IObjectIdentifier> { }
    /// <summary>
    /// Serializable is repeated on each derived class because the attribute is not inherited from
    /// the base. Serializing also needs the stored elements to be serializable.
    /// </summary>
    [Serializable]
    internal class ObjectIdentifierCollection : CollectionBase<IObjectIdentifier>, IObjectIdentifierCollection { }

    /// <summary>A file an operation touches: its vault file id and local path.</summary>
    internal interface IFileInfo
    {
        int FileId { get; }
        string Path { get; }
    }
    internal interface IFileInfoCollection : IList<IFileInfo> { }
    [Serializable]
    internal class FileInfoCollection : CollectionBase<IFileInfo>, IFileInfoCollection { }

    internal interface IFileCatalogOperation
    {
        IObjectIdentifier RelatedObjectIdentifier { get; }
        string Operation { get; }
    }
    internal interface IFileCatalogOperationCollection : IList<IFileCatalogOperation> { }
    [Serializable]
    internal class FileCatalogOperationCollection : CollectionBase<IFileCatalogOperation>, IFileCatalogOperationCollection { }
}
