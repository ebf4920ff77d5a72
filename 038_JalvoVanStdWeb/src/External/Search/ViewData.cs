/*
 * Supplies a search view with its section, settings, session and add-on manager, plus a class
 * filter created on first use.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.External.Search
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
		ClassFilter filter;

		public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, IAddOnManager manager)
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
		/// The explicit interface member goes through the public Filter so both paths share the one
		/// instance.
		/// </summary>
		ClassFilter IViewData.Filter
		{
			get
			{
				return Filter;
			}
		}

		/// <summary>
		/// Created empty on the first read and returned unchanged on every later read, so filter
		/// settings accumulate on a single object.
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
