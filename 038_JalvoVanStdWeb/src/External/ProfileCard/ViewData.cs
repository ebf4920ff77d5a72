/*
 * Hands a profile-card view its settings, the profile card control, the session and the add-on
 * manager, all fixed at construction. This variant has no Section.
 */
using JalvoVan.Std.Web.UI.WebControls.ProfileCard;

namespace JalvoVan.Std.Web.External.ProfileCard
{
	public class ViewData : IViewData
	{
		IView view;
		IProfileCard profileCard;
		Interop.JalvoVan.SmApplic.ISmSession smSession;
		IAddOnManager manager;


		public ViewData(IView view, IProfileCard profileCard, Interop.JalvoVan.SmApplic.ISmSession smSession, IAddOnManager manager)
		{
			this.view = view;
			this.smSession = smSession;
			this.manager = manager;
			this.profileCard = profileCard;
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
		/// Read through the manager at every access, so it reflects the manager's current value.
		/// </summary>
		public string HostApplicationViewParameter
		{
			get
			{
				return manager.HostApplicationViewParameter;
			}
		}

		public IProfileCard ProfileCard
		{
			get
			{
				return profileCard;
			}
		}
		
	}
}
