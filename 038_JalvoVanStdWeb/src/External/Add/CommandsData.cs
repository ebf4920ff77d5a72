/*
 * Holds a section, its commands and a session, all fixed at construction, and exposes them
 * read-only through ICommandsData.
 */
namespace JalvoVan.Std.Web.External.Add
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	using JalvoVan.Std.Web.Internal.Constants;


	public class CommandsData : ICommandsData
	{
		private Section section;
		private ICommands commands;
		private ISmSession smSession;
		private IAddOnManager manager;

		public CommandsData(Section section, ICommands commands, ISmSession smSession, IAddOnManager manager)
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
		
		public ISmSession SmSession
		{
			get
			{
				return smSession;
			}
		}

		public string HostApplicationViewParameter
		{
			get
			{
				// This value is not stored. It is read from the manager on each access, so it
				// follows the manager's current value. A null manager fails here rather than in
				// the constructor.
				return manager.HostApplicationViewParameter;
			}
		}
	}
}
