/*
 * Parses CID and OID, looks the object up in the session's object cache and binds a profile card
 * data source built for it; otherwise only the no-data label shows.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.VC.Data.Controls;

namespace JalvoVan.Std.Applications.WebEditor.Views.Object
{
	/// <summary>The profile card of the object the page is opened on (parameters CID and OID).</summary>
	public class ProfileCard : BasePage
	{
		protected JalvoVan.Std.VC.Web.UI.WebControls.ProfileCard profileCard;
		protected System.Web.UI.WebControls.Label lblNoData;

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			int classId, objectId;
			// A missing or non-integer id skips the cache lookup and leaves the object null.
			ISmObject smObject = int.TryParse(Request["CID"], out classId) && int.TryParse(Request["OID"], out objectId)
				? JalvoVan.Std.Web.ObjectCache.GetObject(SmSession, classId, objectId) : null;
			lblNoData.Visible = smObject == null;
			if (smObject != null)
			{
				profileCard.DataSource = new ProfileCardDataSourceFactory().CreateViewDataSource(smObject);
				profileCard.DataBind();
			}
		}
	}
}
