/*
 * Defines a view contract that receives an object's class name and display value.
 */
using JalvoVan.Std.Bom.Copy.UI.Logic.Interface;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface IObjectDetailsUI
    {
        void SetObjectClassName(string newObjectClassName);

        void SetObjectDisplayValue(string newObjectDisplayValue);
    }

}
