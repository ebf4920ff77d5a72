/*
 * Carries the state used to build main-desktop commands: the section, the commands object, the
 * session, the add-on manager and the selected object identifiers. RemoveContext, ClearContexts
 * and HardCodedMenuItems do no work of their own and pass through to the wrapped ICommands, so
 * their effects show on that object.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.MainDesktopObjects
{
	public class CommandsData : ICommandsData
	{
		Section section;
		ICommands commands;
		ISmSession smSession;
		IAddOnManager manager;
        ObjectIdentifierCollection selectedObjects;


        public CommandsData( Section section, ICommands commands, ISmSession smSession, 
            IAddOnManager manager, ObjectIdentifierCollection selectedObjects)
		{
			this.section = section;
			this.commands = commands;
			this.smSession = smSession;
			this.manager = manager;
            this.selectedObjects = selectedObjects;
		}

		public Section Section
		{
			get
			{
				return section;
			}
		}

		public ICommands Commands
		{
			get
			{
				return commands;
			}
		}
		public ISmSession SmSession
		{
			get
			{
				return smSession;
			}
		}
		/// <summary>
		/// Looked up on the manager at each access, never stored.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}
		public ObjectIdentifierCollection SelectedObjects
		{
			get
			{
				return selectedObjects;
			}
		}
		
		/// <summary>
		/// Forwarded unchanged to commands; this class keeps no context list of its own.
		/// </summary>
		public void RemoveContext(string contextName)
		{
			commands.RemoveContext(contextName);
		}
		

		public void ClearContexts()
		{
			commands.ClearContexts();
		}



		/// <summary>
		/// Get and set both go to commands.HardCodedMenuItems, so a value assigned here is read
		/// back from the commands object.
		/// </summary>
		public JalvoVan.Std.Interop.JalvoVan.SmartMenu.ISmMenuItems HardCodedMenuItems
		{
			get
			{
				return commands.HardCodedMenuItems;
			}
			set
			{
				commands.HardCodedMenuItems = value;
			}
		}

	}
}
