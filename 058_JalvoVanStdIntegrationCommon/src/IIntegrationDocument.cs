/*
 * Describes an integration document with its child documents, its components and the selected one,
 * mappers, file name and state flags, plus creation of satellite files.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IIntegrationDocument
    {
        IEnumerable<IIntegrationDocument> Children { get; }
        IIntegrationComponent[] Components { get;}
        IIntegrationComponent SelectedComponent { get; }

        IList<IMapper> Mappers { get;}
        string Behavior { get; }
        string FileName { get; set; }
        bool IsMissing { get; }
        bool IsReadOnly { get; }
        bool IsDirtyInCAD { get; }
        string ModificationDate { get; }
        void CreateSatelliteFiles();
    }
}
