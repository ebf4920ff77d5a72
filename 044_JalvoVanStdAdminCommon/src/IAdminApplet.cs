/*
 * Declares an admin console applet: setup, display in a workspace, a close request and closing,
 * plus its icon, category, name and apartment.
 */
using System;
using JalvoVan.Std.Common.Infrastructure.CompositeUI.SmartParts;
using System.Drawing;

namespace JalvoVan.Std.Admin.Common
{
	/// <summary>
	/// Interface for JalvoVan Admin Console applets.
	/// </summary>
	public interface IAdminApplet
	{
        Icon Icon { get; set; }
        bool Initialize();
		void Show(IWorkspace Workspace);
        bool RequestClose();
		void Close();
        IAppletCategory Category {get;}
        string Name { get; }
        string Apartment { get; }
	}
}
