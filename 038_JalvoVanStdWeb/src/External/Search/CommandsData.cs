/*
 * Carries the section, commands object, session and add-on manager used to build search commands.
 * They are read-only after construction, and there are no selected objects or context calls.
 */
using System.Web.UI;

namespace JalvoVan.Std.Web.External.Search
{
	public class CommandsData : ICommandsData
	{
		Section section;
		ICommands commands;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;


		public CommandsData(Section section, ICommands commands, Interop.JalvoVan.SmApplic.ISmSession smSession, IAddOnManager manager)
		{
			this.section = section;
			this.commands = commands;
			this.smSession = smSession;
			this.manager = manager;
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
		public Interop.JalvoVan.SmApplic.ISmSession SmSession
		{
			get
			{
				return smSession;
			}
		}
		/// <summary>
		/// Not stored; fetched from the manager each time it is read.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}
	}
}
