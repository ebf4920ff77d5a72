/*
 * Passes the section, view, session and add-on manager to a leading-object view, and supplies a
 * class filter that is created on first use.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.External.LeadingObject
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

		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}

		/// <summary>
		/// The explicit interface member forwards to the public Filter, so both paths return the
		/// same instance.
		/// </summary>
		ClassFilter IViewData.Filter
		{
			get
			{
				return Filter;
			}
		}

		/// <summary>
		/// On the first read this creates an empty ClassFilter and stores it. Later reads return
		/// that same object, so edits made through it persist for the life of this ViewData.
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
