/*
 * Gives toolbar command code the commands object, the session, the add-on manager and three page
 * controls: the table cell that holds the toolbar, and the current-project and logout hyperlinks.
 * It has no Section. The controls are the instances the caller passed in, so changes made to them
 * through these properties affect those same objects.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace JalvoVan.Std.Web.External.Toolbar
{
	public class CommandsData : ICommandsData
	{
		ICommands commands;
        Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
        private HtmlTableCell toolbarHtmlTableCell;
        private HyperLink currentProjectHyperLink;
        private HyperLink logoutHyperLink;


        public CommandsData(ICommands commands, Interop.JalvoVan.SmApplic.ISmSession smSession, 
            IAddOnManager manager, HtmlTableCell toolbarHtmlTableCell, 
            HyperLink currentProjectHyperLink, HyperLink logoutHyperLink)
		{
			this.commands = commands;
			this.smSession = smSession;
			this.manager = manager;
            this.toolbarHtmlTableCell = toolbarHtmlTableCell;
            this.currentProjectHyperLink = currentProjectHyperLink;
            this.logoutHyperLink = logoutHyperLink;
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
		/// Read from the manager on each call, never cached.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}
		/// <summary>
		/// Exposes the manager itself, not only the single value that HostApplicationViewParameter
		/// reads from it.
		/// </summary>
		public IAddOnManager AddOnManager
		{
			get
			{
				return manager;
			}
		}


        /// <summary>
        /// The caller's cell instance, returned without copying.
        /// </summary>
        public HtmlTableCell ToolbarHtmlTableCell
        {
            get
            {
                return toolbarHtmlTableCell;
            }
        }


        public HyperLink CurrentProjectHyperLink
        {
            get
            {
                return currentProjectHyperLink;
            }
        }


        public HyperLink LogoutHyperLink
        {
            get
            {
                return logoutHyperLink;
            }
        }

    
    }
}
