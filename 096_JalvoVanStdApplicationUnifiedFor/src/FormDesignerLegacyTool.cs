/*
 * Starts the editor for the legacy tool host. Show opens an Editor for the given session and keeps
 * the events object, and when the editor form closes, that object's OnClose is called. A null
 * events object is logged and tolerated, and then no close notice is sent. GetLegacySettings marks
 * the tool as requiring admin privileges.
 */
using System;
using System.Windows;
using System.Reflection.Emit;
using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;
using JalvoVan.Std.Admin.Legacy.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
	/// <summary>
	/// This is a legacy tool wrapper.
	/// </summary>
	public class FormDesignerLegacyTool : ILegacyTool
	{
      private ILegacyEvents m_legacyEvents;
      
		public void Show(ISmSession Session, ILegacyEvents events)
		{
         if (events == null)
         {
            LoggerUtilities.LogWarning("The \"ILegacyEvents object passed to the application from the Admin Console is null.\" The Admin Console will not be notified when this application closes.");
         }
         m_legacyEvents = events;

			Editor frmEditor = new Editor(Session);
			frmEditor.Closed += new EventHandler(form_Closed);
			frmEditor.Show();
		}

		public void GetLegacySettings(ILegacySettings settings)
		{
			settings.AdminPrivilegeRequired = true;
		}

      private void form_Closed(object sender, EventArgs e)
      {
         if (m_legacyEvents != null)
         {
            m_legacyEvents.OnClose();
         }
      }
   }
}
