/*
 * Bundles the section, view settings, session, add-on manager and opaque custom data handed to an
 * object-report view. They are set once in the constructor and only read afterwards.
 */
using System.Web.UI;

namespace JalvoVan.Std.Web.External.ObjectReport
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
		object customData;

		public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, 
            IAddOnManager manager, object customData)
		{
			this.view = view;
			this.smSession = smSession;
			this.manager = manager;
			this.section = section;
			this.customData = customData;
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
		/// Forwarded to the manager on each read instead of being captured at construction.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}

		public object CustomData
		{
			get
			{
				return customData;
			}
		}
	}
}
