/*
 * Reads, filters and updates cockpit entries stored as XML in a per-session configuration object.
 * Every public method fetches the Configuration for the current session's Usid and reads the
 * "cockpits" node of the configuration set. GetCockpitFromXmlNode turns each child node into a
 * Cockpit, and isValidCockpit then drops entries that are unavailable or whose application is not
 * licensed. Methods that write change the node or the default id and then call SaveChanges to
 * persist the change. The default cockpit id is stored beside the cockpits list and falls back to
 * a constant when it is unset.
 */
using System;
using System.Collections;
using System.Xml;
using JalvoVan.Std.Foundation;

namespace JalvoVan.Std.Web.UI.WebControls.Cockpits
{
	#region class  Cockpit
	public class Cockpit 
	{
		private string id;
		private string caption;
		private string url;
		private bool available;
		private string applicationName;

		/// <summary>
		/// Starts with empty strings and false, so a node with missing child elements still yields
		/// non-null strings that isValidCockpit can compare.
		/// </summary>
		public Cockpit() : this(String.Empty, String.Empty, String.Empty, false, String.Empty){}

		public Cockpit(string _id, string _caption, string _url, bool _available, string _applicationName) 
		{
			Id = _id;
			Caption = _caption;
			Url = _url;
			Available = _available;
			ApplicationName = _applicationName;
		}

		public string Id
		{
			get {return id;}
			set {id = value;}
		}

		public string Caption
		{
			get {return caption;}
			set {caption = value;}
		}

		public string Url
		{
			get {return url;}
			set {url = value;}
		}

		public bool Available
		{
			get {return available;}
			set {available = value;}
		}

		public string ApplicationName
		{
			get {return applicationName;}
			set {applicationName = value;}
		}
	}
	#endregion

	#region class  CockpitManager
	public class CockpitManager
	{
		/// <summary>
		/// This configuration set key is paired with an element name to index into Configuration
		/// for both the cockpit list and the default id.
		/// </summary>
		private const string cockpitConfigurationSetUri = "jalvovan.std.webEditor.config";
		private const string cockpitXmlNs = "http://www.jalvovan.com/dev/ns/config/webEditor/1.0";

		private const string cockpitsElementName = "cockpits";
		private const string cockpitElementName = "cockpit";
		private const string idElementName = "id";
		private const string captionElementName = "caption";
		private const string urlElementName = "url";
		private const string availableElementName = "available";
		private const string applicatioNameElementName = "applicationName";
		private const string defaultCockpitIdElementName = "defaultCockpitId";

		/// <summary>
		/// GetDefaultCockpitId falls back to this id, and isValidCockpit accepts a cockpit with
		/// this id whatever its other fields.
		/// </summary>
		public const string DefaultCockpitId = "JalvovanWebEditor";

		public const string WebEditorApplicationName = "JalvovanWebEditor";

		#region Public Methods

		/// <summary>
		/// Returns null when the stored or fallback id matches no valid cockpit.
		/// </summary>
		public static Cockpit GetDefaultCockpit()
		{
			string defaultCockpitId = GetDefaultCockpitId();

			Cockpit cockpitRef = GetCockpit(defaultCockpitId);

			return cockpitRef;
		}


		public static Cockpit GetCockpit(string id)
		{
			// The configuration is looked up per session, so each user session reads its own
			// cockpit settings.
			Configuration configObject = Configuration.GetInstance(UserInfo.GetInstance().SessionInfo.Usid);

			XmlNode cockpitsNode = (XmlNode)configObject[cockpitConfigurationSetUri, cockpitsElementName];

			if (cockpitsNode != null && cockpitsNode.ChildNodes.Count > 0)
			{
				foreach (XmlNode tempNode in cockpitsNode.ChildNodes)
				{
					Cockpit tempCockpit = GetCockpitFromXmlNode(tempNode);
					// The first valid match in document order wins, so later entries with the same
					// id are never returned.
					if (isValidCockpit(tempCockpit) && tempCockpit.Id == id)
					{
						return tempCockpit;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Stores the default only when a valid cockpit with this id exists, and otherwise throws a
		/// plain Exception; the cockpits node must be present.
		/// </summary>
		public static void SetDefaultCockpit(string id)
		{
			Configuration configObject = Configuration.GetInstance(UserInfo.GetInstance().SessionInfo.Usid);

			XmlNode cockpitsNode = (XmlNode)configObject[cockpitConfigurationSetUri, cockpitsElementName];

			//Search for the XMLNode of the required Cockpit
			if (CockpitExists(cockpitsNode, id))
			{
				configObject[cockpitConfigurationSetUri, defaultCockpitIdElementName] = id;
				// The indexer assignment alone is not persisted until SaveChanges runs.
				configObject.SaveChanges();
			}
			else
			{
				throw new Exception();
			}
		}

		/// <summary>
		/// Needs at least one existing cockpit node to use as a template, and throws a plain
		/// Exception when the list is empty. The id is not checked for duplicates.
		/// </summary>
		public static void AddCockpit(Cockpit cockpit)
		{
			Configuration configObject = Configuration.GetInstance(UserInfo.GetInstance().SessionInfo.Usid);

			XmlNode cockpitsNode = (XmlNode)configObject[cockpitConfigurationSetUri, cockpitsElementName];

			if (cockpitsNode.HasChildNodes)
			{
				// Clone copies the whole first entry, so the new node has the same child elements.
				// Children not among the five known names keep the template's text.
				XmlNode templateCockpitNode = cockpitsNode.FirstChild.Clone();
				SetXmlNodeFromCockpit(templateCockpitNode, cockpit);
				cockpitsNode.AppendChild(templateCockpitNode);
				// The changed node is assigned back to the configuration before saving.
				configObject[cockpitConfigurationSetUri, cockpitsElementName] = cockpitsNode;
				configObject.SaveChanges();
			}
			else
			{
				//The configuration file is broken
				throw new Exception();
			}
		}

		public static void SetDefaultCockpit(Cockpit cockpit)
		{
			SetDefaultCockpit(cockpit.Id);
		}

		/// <summary>
		/// Returns only cockpits that pass isValidCockpit, or an empty array when there are none or
		/// the node is missing.
		/// </summary>
		public static Cockpit[] GetCockpits()
		{
			Configuration configObject = Configuration.GetInstance(UserInfo.GetInstance().SessionInfo.Usid);

			XmlNode cockpitsNode = (XmlNode)configObject[cockpitConfigurationSetUri, cockpitsElementName];

			ArrayList cockpits = new ArrayList();

			if (cockpitsNode != null && cockpitsNode.ChildNodes.Count > 0)
			{
				foreach (XmlNode tempXmlNode in cockpitsNode.ChildNodes)
				{
					Cockpit tempCockpit = GetCockpitFromXmlNode(tempXmlNode);

					if (isValidCockpit(tempCockpit))
					{
						cockpits.Add(tempCockpit);
					}
				}
			}

			// Copies the untyped ArrayList into a typed Cockpit array for callers.
			Cockpit[] resultCockpits = new Cockpit[cockpits.Count];
			for (int i=0; i<resultCockpits.Length; i++)
			{
				resultCockpits[i] = (Cockpit)cockpits[i];
			}

			return resultCockpits;
		}
		#endregion

		#region Private functions
		private static bool CockpitExists(XmlNode cockpitsNode, string id)
		{
			if (cockpitsNode.ChildNodes.Count > 0)
			{
				foreach (XmlNode tempNode in cockpitsNode.ChildNodes)
				{
					Cockpit tempCockpit = GetCockpitFromXmlNode(tempNode);
					if (isValidCockpit(tempCockpit) && tempCockpit.Id.Equals(id))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Matches child elements by name. Unknown elements are ignored, missing ones keep the
		/// constructor defaults, and a repeated element overwrites the earlier value.
		/// </summary>
		protected static Cockpit GetCockpitFromXmlNode(XmlNode cockpitNode)
		{
			Cockpit resultCockpit = new Cockpit();
			foreach (XmlNode childNode in cockpitNode.ChildNodes)
			{
				switch (childNode.Name)
				{
					case idElementName:
						resultCockpit.Id = childNode.InnerText;
						break;
					case captionElementName:
						resultCockpit.Caption = childNode.InnerText;
						break;
					case urlElementName:
						resultCockpit.Url = childNode.InnerText;
						break;
					case availableElementName:
						// Empty text leaves Available false. Otherwise bool.Parse accepts "true"
						// or "false" in any case and throws FormatException on text such as "yes".
						if (childNode.InnerText.Length > 0)
						{
							resultCockpit.Available = bool.Parse(childNode.InnerText);
						}
						break;
					case applicatioNameElementName:
						resultCockpit.ApplicationName = childNode.InnerText;
						break;
				}
			}
			return resultCockpit;
		}

		private static XmlNode SetXmlNodeFromCockpit(XmlNode cockpitNode, Cockpit cockpit)
		{
			foreach (XmlNode childNode in cockpitNode.ChildNodes)
			{
				switch (childNode.Name)
				{
					case idElementName:
						childNode.InnerText = cockpit.Id;
						break;
					case captionElementName:
						childNode.InnerText = cockpit.Caption;
						break;
					case urlElementName:
						childNode.InnerText = cockpit.Url;
						break;
					case availableElementName:
						// bool.ToString writes "True" or "False", which bool.Parse reads back when
						// the node is loaded.
						childNode.InnerText = cockpit.Available.ToString();
						break;
					case applicatioNameElementName:
						childNode.InnerText = cockpit.ApplicationName;
						break;
				}
			}
			return cockpitNode;
		}

		private static string GetDefaultCockpitId()
		{
			Configuration configObject = Configuration.GetInstance(UserInfo.GetInstance().SessionInfo.Usid);

			string id = (string)configObject[cockpitConfigurationSetUri, defaultCockpitIdElementName];

			// A null or empty stored value falls back to DefaultCockpitId.
			if (id != null && id.Length > 0)
			{
				return id;
			}

			return DefaultCockpitId;
		}

		//Validate the cockpit statuss
		private static bool isValidCockpit(Cockpit cockpit)
		{
			// Regular cockpit without application name
			if (cockpit.Id.Equals(DefaultCockpitId))
			{
				// A cockpit with the default id is valid even when marked unavailable.
				return true;
			}

			// Webeditor cockpit is valid only if it mark as available
			if (cockpit.ApplicationName.Equals(WebEditorApplicationName) && cockpit.Available)
			{
				return true;
			}
			// if the cockpit is applicationBased it will be valid only if the application is licensed
			else if (cockpit.ApplicationName != String.Empty)
			{
				// Also reached for an unavailable web editor cockpit, which then fails because
				// Available is false. Example: ApplicationName "X" with Available true is valid
				// only if the license manager reports "X" as licensed.
				LicenseManager licenseManager = new LicenseManager();
				return (licenseManager.IsApplicationLicensed(cockpit.ApplicationName) && cockpit.Available);
			}

			// A cockpit with an empty application name is valid whatever its Available flag.
			return true;
		}
		#endregion
	}
	#endregion
}
