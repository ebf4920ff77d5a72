/*
 * Gives an add-on read access to the section, view and session fixed at construction. The host
 * view parameter is read from the manager on each call, and each instance creates one class filter
 * lazily and keeps it.
 */
namespace JalvoVan.Std.Web.External.Add
{
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;

	using JalvoVan.Std.Web.Internal.Constants;

	using JalvoVan.Std.Foundation.Data;

	public class ViewData : IViewData
	{
		private Section section;
		private IView view;
		private ISmSession smSession;
		private IAddOnManager manager;
		private ClassFilter filter;

		public ViewData(Section section, IView view, ISmSession smSession, IAddOnManager manager)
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
		/// Return filter which is actualy change the filter of the controller.
		/// </summary>
		public ClassFilter Filter
		{
			get
			{
				// The filter is created on first access and kept. Changes made through the
				// returned object therefore persist across later calls.
				if (filter == null)
				{
					filter = new ClassFilter();
				}
				return filter;
			}
		}
	}
}
