// Contracts between the Admin Console's legacy module (027) and the tools it hosts (missing from the checkout;
// written from their callers in 027 and 096).
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Admin.Legacy.Interfaces
{
    /// <summary>A tool the Admin Console runs on a session of its own.</summary>
    public interface ILegacyTool
    {
        /// <summary>Opens the tool; the tool calls events.OnClose when the user closes it.</summary>
        void Show(ISmSession session, ILegacyEvents events);
        /// <summary>The tool fills in the settings the console applies to its tile.</summary>
        void GetLegacySettings(ILegacySettings settings);
    }

    public interface ILegacyEvents
    {
        void OnClose();
    }

    public interface ILegacySettings
    {
        bool AdminPrivilegeRequired { get; set; }
    }

    /// <summary>The settings a tool is handed when its catalog entry is loaded.</summary>
    public class LegacySettings : ILegacySettings
    {
        public bool AdminPrivilegeRequired { get; set; }
    }
}
