/*
 * Describes one component of an integration document: its document, mappers, satellites and UI,
 * and its links to a given child component.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public interface IIntegrationComponent
    {
        string ComponentName { get;}
        bool IsCFO { get;}

        IIntegrationDocument Document { get;}
        IIntegrationLink[] GetLinks(IIntegrationComponent child);
        IList<IMapper> Mappers{get;}
        ISatellite[] Satellites { get;}
        IUIComponent UIComponent { get;}
    }
}
