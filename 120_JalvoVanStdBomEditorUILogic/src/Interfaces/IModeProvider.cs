/*
 * Source of mode switch requests, exposed as a single event.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IModeProvider
	{
        #region Events

        event ModeSwitchRequestEventHandler OnModeSwitchRequest;
        #endregion Events 

    }
}
