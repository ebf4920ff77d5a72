/*
 * Carries the state used to build leading-object commands: the section, the commands object, the
 * session, the add-on manager and the selected object identifiers. Context removal, context
 * clearing and the hard-coded menu items are forwarded straight to the wrapped ICommands, so
 * changes made through this object land on it.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.LeadingObject
{
	public class CommandsData : ICommandsData
	{
		Section section;
		ICommands commands;
		ISmSession smSession;
		IAddOnManager manager;
		ObjectIdentifierCollection selectedObjects;


		public CommandsData(Section section, ICommands commands, ISmSession smSession, 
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
		/// Not cached; each read asks the manager again.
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
		/// Delegates to the wrapped commands, so handling of unknown or null names is decided by
		/// ICommands.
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
		/// No copy is kept here: both get and set pass straight through to
		/// commands.HardCodedMenuItems.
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
