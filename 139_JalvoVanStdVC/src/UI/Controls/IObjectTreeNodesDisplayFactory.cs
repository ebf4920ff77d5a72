/*
 * Public factory contract that builds object tree nodes displays, either from display attributes
 * or from a given collection of class attributes.
 */
using System;

using ClassAttributesCollection = JalvoVan.Std.VC.Data.Object.ClassAttributesCollection;

namespace JalvoVan.Std.VC.UI.Controls
{
    public interface IObjectTreeNodesDisplayFactory
    {
        IObjectTreeNodesDisplay CreateDisplayAttributes();
        IObjectTreeNodesDisplay CreateCustomAttributes(ClassAttributesCollection classAttributesCollection);        
    }
}
