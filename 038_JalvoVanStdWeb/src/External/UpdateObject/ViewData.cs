/*
 * Bundles the section, view settings, session and add-on manager for an update-object view. All
 * are set at construction and then only read.
 */
using System.Web.UI;

namespace JalvoVan.Std.Web.External.UpdateObject
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;

        public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, 
            IAddOnManager manager)
		{
			this.view = view;
			this.smSession = smSession;
			this.manager = manager;
			this.section = section;
		}

		public Section Section
		{
			get
			{
				return section;
			}
		}

		public IView View
		{
			get
			{
				return view;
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
		/// Fetched from the manager on every access, so a null manager throws here.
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
