/*
 * Defines the composite contract for the destination-selection view. It hands out the sub-views
 * for destination details, desktop destination, leading objects, hierarchical links and
 * destination actions, and it accepts a delete-permission flag and a message displayer. Also
 * declares callback signatures for node selection and for leading-object superclass selection.
 */
using JalvoVan.Std.Bom.Copy.Interfaces;
using JalvoVan.Std.Bom.Copy.UI.Logic.Interface;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Filters.Interfaces;
namespace JalvoVan.Std.Bom.Copy.UI.Logic.Interface
{
    public interface ISelectDestinationUI
    {
        IDestinationDetailsEditorUI DestinationObjectDetailsEditorUI { get; }
        
          ISelectDesktopDestinationEditorUI DesktopDestinationEditorUI { get; }

        ISelectLeadingObjectDestinationEditorUI LeadingObjectsEditorUI { get; }
        
        ISelectHierarchicalLinkDestinationEditorUI HierarchichalLinksEditorUI { get; }

        void AllowDelete(bool allowed);
        ISelectDestinationActionsUI SelectDestinationActionsUI { get; }
        void SetMessageDisplayer(IBomExceptionDisplayer exceptionDisplayer);

    }

    public delegate void SelectionChanged(INode selectionIndex);

    public delegate void LeadingObjectSuperclassSelected(string superclassName);
}
