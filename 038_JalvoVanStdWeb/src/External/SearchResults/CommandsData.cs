/*
 * Carries the section, commands object, session, add-on manager and selected object identifiers
 * used to build search-result commands. Every value is set in the constructor and exposed
 * read-only.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Web.External.SearchResults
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
		/// Each read asks the manager, so no value is captured at construction.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}
		/// <summary>
		/// The collection passed to the constructor is returned as is, so callers share it and a
		/// null argument stays null.
		/// </summary>
		public ObjectIdentifierCollection SelectedObjects
		{
			get
			{
				return selectedObjects;
			}
		}
	}
}
