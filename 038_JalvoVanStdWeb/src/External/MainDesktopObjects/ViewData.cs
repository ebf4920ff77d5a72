/*
 * Gives a main-desktop view its section, settings, session and add-on manager, and lends it one
 * class filter that is built lazily.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;



namespace JalvoVan.Std.Web.External.MainDesktopObjects
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
		ClassFilter filter;

		public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, 
			IAddOnManager manager)
		{
			this.section = section;
			this.view = view;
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
		/// Each read goes to the manager, so a null manager fails here rather than at construction.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}

		/// <summary>
		/// Routes the interface member to the public Filter so both share one instance.
		/// </summary>
		ClassFilter IViewData.Filter
		{
			get
			{
				return Filter;
			}
		}

		/// <summary>
		/// Built on the first read and reused afterwards, so a filter configured through this
		/// property stays configured.
		/// </summary>
		public ClassFilter Filter
		{
			get
			{
				if(filter == null)
				{
					filter = new ClassFilter();
				}
				return filter;
			}
		}
		
	}
}
