using System;
using System.Web.UI.WebControls;
using JalvoVan.Std.Foundation.Data;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Web;
using JalvoVan.Std.Web.UI.WebControls.ContextIndicator;
using Search = JalvoVan.Std.Web.External.Search;
using SearchResults = JalvoVan.Std.Web.External.SearchResults;
using MainDesktopObjects = JalvoVan.Std.Web.External.MainDesktopObjects;

namespace JalvoVan.Std.Applications.WebEditor.Views.Searches
{
	/// <summary>
	/// The search view: the objects of a class whose primary attribute is like the name given (* any text), as
	/// links that pick one (CID, OID). The host application's add-on (ap.HAN) updates the view and the class list
	/// (Search), the results (SearchResults) and, for the picked object, the commands of the grid of objects
	/// (MainDesktopObjects). The search (class, name) and the host parameters stay in the links.
	/// </summary>
	public class _Default : BasePage
	{
		protected ContextIndicator contextIndicator;
		protected ContextIndicator objectCommands;
		protected DropDownList classList;
		protected TextBox nameText;
		protected PlaceHolder results;

		private AddOnManager manager;

		/// <summary>The add-on updates the view and names the classes offered before the posted class is selected.</summary>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			manager = (AddOnManager)AddOnManager;
			Search.ViewData searchData = new Search.ViewData(Search.Section.General, new JalvoVan.Std.Web.External.View(contextIndicator), SmSession, manager);
			searchData.Filter.Include = true;
			manager.UpdateView(ScenarioType.Search, searchData);
			ISmClasses classes = SmSession.MetaInfo.SmAllClasses;
			for (int i = 0; i < classes.Count; i++)
				if (classes[i].ClassType == ClassTypeEnum.SM_CLASS_NORMAL && classes[i].PrimaryIdentifier.Count > 0 && IsOffered(classes[i], searchData.Filter))
					classList.Items.Add(new ListItem(classes[i].Name, classes[i].ClassId.ToString()));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (!IsPostBack)
			{
				if (classList.Items.FindByValue(Request.QueryString["class"] ?? "") != null)
					classList.SelectedValue = Request.QueryString["class"];
				nameText.Text = Request.QueryString["name"] ?? string.Empty;
			}
			ObjectIdentifierCollection picked = new ObjectIdentifierCollection();
			int classId, objectId;
			if (int.TryParse(Request.QueryString["CID"], out classId) && int.TryParse(Request.QueryString["OID"], out objectId))
				picked.Add(new ObjectIdentifier(classId, objectId, null, null));
			if (classList.SelectedValue.Length > 0 && (IsPostBack || Request.QueryString["name"] != null))
				ShowResults(picked);
		}

		/// <summary>A filter naming no class and no behaviour offers every class; else the classes it names (Include) or all others.</summary>
		private bool IsOffered(ISmClass smClass, ClassFilter filter)
		{
			if (filter.ClassNames.Count == 0 && filter.ClassBehaviorNames.Count == 0) return true;
			bool named = filter.ClassNames.Contains(smClass.Name);
			for (int i = 0; !named && i < filter.ClassBehaviorNames.Count; i++)
				named = smClass.MechanismManaged(SmSession.MetaInfo.MechanismId(filter.ClassBehaviorNames[i]));
			return named == filter.Include;
		}

		private void ShowResults(ObjectIdentifierCollection picked)
		{
			short classId = short.Parse(classList.SelectedValue);
			ISmClass smClass = SmSession.MetaInfo.get_SmClass(classId);
			ISmQuery query = SmSession.ObjectStore.NewQuery();
			query.QueryDefinition.Roles.Add(classId, "F");
			query.QueryDefinition.Where.Add("", smClass.PrimaryIdentifier[0].Name, "LIKE", nameText.Text.Length > 0 ? nameText.Text : "*", false, "F");
			query.Run();
			ISmObjects found = SmSession.ObjectStore.ObjectsFromData(query.QueryResult, false);

			manager.UpdateView(ScenarioType.SearchResults, new SearchResults.ViewData(SearchResults.Section.GridView, new JalvoVan.Std.Web.External.View(contextIndicator), SmSession, manager, picked));
			PageParametersCollection parameters = new PageParametersCollection();
			parameters.Add(Request.QueryString);
			parameters["class"] = classList.SelectedValue;
			parameters["name"] = nameText.Text;
			BulletedList list = new BulletedList();
			list.DisplayMode = BulletedListDisplayMode.HyperLink;
			for (int i = 0; i < found.Count; i++)
			{
				parameters["CID"] = found[i].ClassId.ToString();
				parameters["OID"] = found[i].ObjectId.ToString();
				list.Items.Add(new ListItem(JalvoVan.Std.Foundation.Data.Utilities.GetObjectDescription(found[i]), parameters.AppendTo(Request.Path)));
			}
			results.Controls.Add(list);

			objectCommands.Visible = picked.Count == 1;
			if (picked.Count == 1)
			{
				ISmObject smObject = ObjectCache.GetObject(SmSession, picked[0]);
				objectCommands.ContextDescription = smObject == null ? string.Empty : JalvoVan.Std.Foundation.Data.Utilities.GetObjectDescription(smObject);
				manager.UpdateCommands(ScenarioType.MainDesktopObjects, new MainDesktopObjects.CommandsData(MainDesktopObjects.Section.GridView, objectCommands, SmSession, manager, picked));
			}
		}
	}
}
