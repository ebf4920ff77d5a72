/*
 * Defines the contract for a destination details editor view. Callers push a display name, a
 * type-name list with a selected index, product-view entries with their checked contexts, the
 * secured-by option's availability, selection and enabled state, and a message displayer. The view
 * reports user changes back through three events. Also declares callback signatures shared by the
 * other editor contracts.
 */
using JalvoVan.Std.Bom.Interfaces;
using System;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IDestinationDetailsEditorUI
    {
        event IntEvent userChangedLinkType;

        
        event ProductViewSelectionChangedEventHandler OnProductViewSelectionChanged;

        event BooleanEvent userSecuredBySelectionChanged;

        
        void SetDisplayName(string newDisplayValue);

        void SetSelectedTypeNameIndex(int Index);

        void SetTypeNameList(string[] newTypeNameList);

        void SetProductViewsList(string[] newProductViewsListEntries);

        void SetCheckedProductViews(IProductViewContext[] productViewContext);

        void SetSecuredByAvailability(bool isAvailable);

        void SetSecuredBySelected(bool isSelected);

        void SetMessageDisplayer(IBomExceptionDisplayer exceptionDisplayer);

        void SetSecuredByEnabled(bool isEnabled);

    }

    public delegate void ObjectEvent(object leadingObject);
    public delegate void StringEvent(string superclassName);
    public delegate void MappingSelectionChanged(string newSelectedMappingName);

    /// <summary>
    /// Used by events whose argument is a position, such as userChangedLinkType and
    /// userSelectedLeadingObject.
    /// </summary>
    public delegate void IntEvent(int index);

    public delegate void BooleanEvent(bool newState);

    public delegate void SimpleEvent();
}
