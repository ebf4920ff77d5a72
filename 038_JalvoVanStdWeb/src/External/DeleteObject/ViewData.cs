/*
 * Bundles what a delete-object view receives: the page section, view settings, session, add-on
 * manager and caller-supplied custom data. All of them are fixed at construction and exposed
 * read-only.
 */
using System;
using System.Web.UI;

namespace JalvoVan.Std.Web.External.DeleteObject
{
	public class ViewData : IViewData
	{
		Section section;
		IView view;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;
		object customData;

		public ViewData(Section section, IView view, Interop.JalvoVan.SmApplic.ISmSession smSession, 
			IAddOnManager manager, Object customData)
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
		/// Read from the manager on every access rather than stored, so it follows the manager's
		/// current value. A null manager throws here, not in the constructor.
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
