/*
 * Shared base for change-history entries. It holds the date-time format used for change times and
 * resolves each entry's icon through the injected icon factory.
 */
using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public abstract class BaseChangeHistoryEntry
    {
        public static String DateTimeFormat = "G";

        private readonly IChangesHistoryIconFactory iconFactory;

        public BaseChangeHistoryEntry(IChangesHistoryIconFactory iconFactory)
        {
            this.iconFactory = iconFactory;
        }

        protected IIcon GetIcon(IChangeHistoryEntry entry) {
            return iconFactory.GetIcon(entry);
        }
    }
}
