/*
 * Supplies a search-results view with its section, settings, session, add-on manager and selected
 * object identifiers, plus a lazily built class filter.
 */
using System.Web.UI;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.External.SearchResults
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
		ObjectIdentifierCollection selectedObjects;
		ClassFilter filter;

		public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, IAddOnManager manager, 
			ObjectIdentifierCollection selectedObjects)
		{
			this.section = section;
			this.view = view;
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
		/// Returns the same collection the constructor received, without copying it, so changes to
		/// it are seen by every holder.
		/// </summary>
		public ObjectIdentifierCollection SelectedObjects
		{
			get
			{
				return selectedObjects;
			}
		}
		/// <summary>
		/// Forwards to the public Filter so both accessors return one instance.
		/// </summary>
		ClassFilter IViewData.Filter
		{
			get
			{
				return Filter;
			}
		}

		/// <summary>
		/// The first read creates an empty ClassFilter; later reads return that stored object, so
		/// its settings persist for this ViewData.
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
