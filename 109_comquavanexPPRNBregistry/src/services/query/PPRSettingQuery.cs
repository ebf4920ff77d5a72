using System;
using System.Collections;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.persistency.query;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBregistry.services.query
{
	/// <summary>
	/// A query setting is one of three kinds, told apart by which field is set: an administrator
	/// setting (_xmlDlg or _widget), a stored user query (_persistentQuery), or a FindIn search
	/// (_findInPortalUid).
	/// </summary>
	public class PPRSettingQuery : PPRXmlBase
	{
		public const int ADMIN_SETTING = 1;
		public const int USER_PERSIST = 2;
		public const int USER_FIND_IN = 3;

		public String _tag;
		public String _xmlDlg;
		public String _findInPortalUid;

		/// <summary>
		/// The persistent query and the query type are not serialized, so a setting read back from
		/// xml only keeps its kind through _xmlDlg, _widget or _findInPortalUid.
		/// </summary>
		[NonSerialized]
		private PPRPersistencyQuery _persistentQuery;

		[NonSerialized]
		private int _queryType;

		public String _xmlNls;
		public String _adapter;
		public String _widget;
		
		/// <summary>
		/// Older layout of the setting, with the xml dialog and NLS attributes; the current layout
		/// in contributeToXmlApplication uses Adapter and Widget instead, and both require Tag.
		/// </summary>
		public static void contributeToOldXmlApplication(CATXmlElement element)
		{
			PPRXmlBase.contributeToXmlApplication(element);
			element.addAttribute("Tag", "getTag", "setTag", true);
			element.addAttribute("XMLDlg", "getXmlDlg", "setXmlDlg", false);
			element.addAttribute("NLS", "getXmlNls", "setXmlNls", false);
		}

		public static void contributeToXmlApplication(CATXmlElement element)
		{
			PPRXmlBase.contributeToXmlApplication(element);

			element.addAttribute("Tag", "getTag", "setTag", true);
			element.addAttribute("Adapter", "getAdapter", "setAdapter", true);
			element.addAttribute("Widget", "getWidget", "setWidget", true);
		}

		public PPRSettingQuery(ICATXml parent) : base(parent)
		{
			_tag = null;
			_xmlDlg = null;
			_findInPortalUid = null;
			_persistentQuery = null;
			_queryType = ADMIN_SETTING; //default value
		
			//new attributes for xml query
			_xmlNls = null;

			//new attribute for java query
			_adapter = null;
			_widget = null;
		}
		
		public PPRSettingQuery()
		{
			_tag = null;
			_xmlDlg = null;
			_findInPortalUid = null;
			_persistentQuery = null;
			_queryType = ADMIN_SETTING; //default value

			//new attributes for xml query
			_xmlNls = null;

			//new attribute for java query
			_adapter = null;
			_widget = null;
		}

		//------------------------------------------
		//builds a setting query corresponding to a persistent query
		public static PPRSettingQuery buildPPRSettingQuery(PPRPersistencyQuery persistentQuery)
		{
			PPRSettingQuery rep = new PPRSettingQuery();
			rep.setTag(persistentQuery.getQueryName());
			rep.setPersistentQuery(persistentQuery);
			return rep;
		}
		
		//------------------------------------------
		//builds a setting query corresponding to a FindIn search
		public static PPRSettingQuery buildPPRSettingQuery(CATSession session, PortalUID portalUid, int queryType)
		{
			return buildPPRSettingQuery(session, portalUid, null, queryType);
		}
		
		//builds a setting query corresponding to a FindIn search
		public static PPRSettingQuery buildPPRSettingQuery(CATSession session, PortalUID portalUid, String queryName, int queryType)
		{
			// An explicit query name takes priority, then the portal uid's Nickname parameter,
			// then its raw id.
			String name = queryName;
			if (name == null)
			{
				java.util.Hashtable parameters = portalUid.extractParameters();
				if (parameters != null)
					name = (String)parameters.get("Nickname");
				if (name == null)
					name = portalUid.getID();
			}
			
			PPRSettingQuery rep = new PPRSettingQuery();
			String pattern = session.getMessageCatalog().get("PPRQueryBase", "FindInQueryName");
			// When the message catalog has no FindInQueryName entry the fallback pattern is used,
			// so a portal nicknamed Parts gives the tag "Query in Parts".
			if (pattern == null)
				pattern = "Query in {0}";
			Object[] args = {name};
			rep.setTag(java.text.MessageFormat.format(pattern, args));
			rep.setQueryType(queryType);
			rep.setFindInPortalUid(portalUid.ToString());
			return rep;
		}

		public override Object getObject()
		{ 
			return this;
		}

		//------------------------------------------
		//gets the query type of this query
		public virtual int getSettingQueryType()
		{
			int rep = -1;
			// The order of the tests decides the kind when several fields are set: the
			// administrator fields win over the persistent query, which wins over FindIn; -1 when
			// none is set.
			if (_xmlDlg != null ||
			    _widget != null)
				rep = ADMIN_SETTING;
			else if (_persistentQuery != null)
				rep = USER_PERSIST;
			else if (_findInPortalUid != null)
				rep = USER_FIND_IN;
			return rep;
		}

		//------------------------------------------
		//gets the query type of this query
		public static int getSettingQueryTypeFromPortalUID(PortalUID portalUid)
		{
			int rep = -1;
			if (portalUid != null)
			{
				String type = portalUid.getType();
				if (type != null)
				{
					if ("QUERYXMLDlg".Equals(type) || "QUERYAdmin".Equals(type))
						rep = ADMIN_SETTING;
					else if ("QUERYPERSIST".Equals(type))
						rep = USER_PERSIST;
					else if ("QUERYFindIn".Equals(type))
						rep = USER_FIND_IN;
				}
			}
			return rep;
		}

		//gets queryType
		public virtual int getQueryType()
		{
			int rep = -1;
			// The widget name maps to a query type number: QuickSearch 1, AdvancedSearch 2,
			// SimpleSearch 6; any other widget gives -1.
			if (_widget != null)
			{
				if ("QuickSearch".Equals(_widget))
					rep = 1;
				else if ("SimpleSearch".Equals(_widget))
					rep = 6;
				else if ("AdvancedSearch".Equals(_widget))
					rep = 2;
			}
			else if (_persistentQuery != null)
				rep = _persistentQuery.getQueryType();
			else if (_findInPortalUid != null)
				rep = _queryType;
			return rep;
		}

		//sets queryType
		public virtual void setQueryType(int queryType)
		{
			_queryType = queryType;
		}

		//------------------------------------------
		//gets the xmlDlg file used for a given queryType
		public virtual String getLazyQueryXmlDlg()
		{
			String rep = null;
			// Type 4 has a dialog here but getQueryType never returns 4 from a widget, only
			// through a persistent query or a FindIn type.
			switch (getQueryType())
			{
				case 1 :
					rep = "PPRSimpleQuery";
					break;

				case 2 :
					rep = "PPRIntermediateQuery";
					break; 

				case 4 :
					rep = "PPRSimpleListQuery";
					break;

				case 6 :
					rep = "PPRSimpleIdCardQuery";
					break;
			}
			return rep;
		}

		//------------------------------------------
		//gets the qs widget to use for a given queryType
		public static String getWidgetForQueryType(int queryType)
		{
			String rep = null;
			// Types 4 and 6 both map to SimpleSearch, so going from a type to a widget and back
			// turns 4 into 6.
			switch (queryType)
			{
				case 1 :
					rep = "QuickSearch";
					break;

				case 2 :
					rep = "AdvancedSearch"; 
					break;

				case 4 :
					rep = "SimpleSearch";
					break;

				case 6 :
					rep = "SimpleSearch";
					break; 
			}
			return rep;
		}
		
		//------------------------------------------
		//gets the xmlDlg file used for the result dialogBoxes
		public virtual String getLazyQueryResultsXmlDlg()
		{
			return "PPRQueryResults";
		}

		//------------------------------------------
		//gets the portal uid of this query
		public virtual PortalUID getPortalUid()
		{
			PortalUID rep = null;
			// The tests run in a different order from getSettingQueryType, so a setting with both
			// _findInPortalUid and _widget gets a FindIn uid here.
			if (_xmlDlg != null)
				rep = PortalUID.getPortalUID("CATSetting", PPRSettingQueryGroup.SETTING_REPO_NAME, getTag(), "QUERYXMLDlg");
			else if (_persistentQuery != null)
				rep = _persistentQuery.getPortalUid();
			else if (_findInPortalUid != null)
			{
				rep = PortalUID.getPortalUID("QueryAdapter", "FindIn", _findInPortalUid, "QUERYFindIn");
				rep.addParameter("Nickname", _tag);
				// QueryType and Nickname are stored as parameters so that getSettingQuery can
				// rebuild the same FindIn setting from this uid.
				rep.addParameter("QueryType", "" + _queryType);
			}
			else if (_widget != null)
			{
				// The id is the query type, a '#', then the adapter name; getSettingQuery splits
				// it at the first '#' and parses the part before it as an integer.
				String id = getQueryType() + "#" + _adapter; //eg 1#KnowledgePart:Part
				rep = PortalUID.getPortalUID("CATSetting", PPRSettingQueryGroup.SETTING_REPO_NAME, id, "QUERYAdmin");
				rep.addParameter("Nickname", _tag);
			}

			return rep;
		}

		//------------------------------------------
		//gets the find in portalUid of this query
		public virtual String getFindInPortalUid()
		{
			return _findInPortalUid;
		}

		//------------------------------------------
		//gets a query setting given a portal uid 

		public static PPRSettingQuery getSettingQuery(PortalUID portalUid)
		{
			CATSession session = CATSession.getCurrentSession();
			return getSettingQuery(session, portalUid);
		}
		public static PPRSettingQuery getSettingQuery(CATSession session, PortalUID portalUid)
		{
			PPRSettingQuery rep = null;
			
			String type = portalUid.getType();
			if ("QUERYXMLDlg".Equals(type))
			{
				//setting definition is localized into xml
				//query setting is a setting in the query setting group
				PPRSettingQueryGroup queryGroup = PPRSettingQueryGroup.loadQueryGroup(session, PPRSettingQueryGroup.OLD_SETTING_NAME);
				if (queryGroup != null)
					rep = queryGroup.getSettingQuery(portalUid);
			}
			else if ("QUERYAdmin".Equals(type))
			{
				//setting definition is localized in the adapter manifest
				//query setting is the internal name of the adapter:widget
				String id = portalUid.getID();
				// An id without '#' gives no setting and null is returned.
				int index = id.IndexOf('#');
				if (index != -1)
				{
					int queryType = java.lang.Integer.parseInt(id.Substring(0, index));
					String adapterName = id.Substring(index+1);
					java.util.Hashtable parameters = portalUid.extractParameters();
					// When the uid has any parameters the name comes only from Nickname, which may
					// be null; the adapter name is used only when there are no parameters.
					String name = parameters != null?(String)parameters.get("Nickname"):adapterName;
					rep = new PPRSettingQuery();
					rep.setTag(name);
					rep.setAdapter(adapterName);
					rep.setWidget(getWidgetForQueryType(queryType));
				}
			}
			else if ("QUERYPERSIST".Equals(type))
			{
				//setting definition is in a persistent storage
				//setting values are in a persistent storage
				PPRPersistencyQuery persistentQuery = getPersistencyQueryManager(session).getPersistencyQuery(session, portalUid.getID());
				if (persistentQuery != null)
					rep = buildPPRSettingQuery(persistentQuery);
			}
			else if ("QUERYFindIn".Equals(type))
			{
				//setting definition is in a portal uid
				//setting values are in a parameter hashtable of the StructureQuery
				String parentUid = portalUid.getID();
				PortalUID pUid = PortalUIDServices.convertToUID(parentUid);
				java.util.Hashtable parameters = portalUid.extractParameters();
				String nickname = null;
				// Type 1 is used when the uid has no QueryType parameter.
				int queryType = 1; //default type to expand
				if (parameters != null)
				{
					nickname = (String)parameters.get("Nickname");
					String queryTypeString = (String)parameters.get("QueryType");
					if (queryTypeString != null)
						queryType = java.lang.Integer.parseInt(queryTypeString);
				}
				rep = buildPPRSettingQuery(session, pUid, nickname, queryType);
				// Setting the tag again keeps the plain nickname instead of the name formatted
				// with the FindInQueryName pattern.
				if (nickname != null)
					rep.setTag(nickname);
			}
			else
				Console.Error.WriteLine("PPRSettingQuery.getSettingQuery Unknown settingQueryType :" + type);
			return rep;
		}

		//------------------------------------------
		//gets the tag name
		public virtual String getTag() { return _tag; } 

		//------------------------------------------
		//gets the location of the xml resource embedded in the CATSettingQuery
		public virtual String getXmlDlg() { return _xmlDlg; } 
		public virtual String getXmlNls() { return _xmlNls; }
		public virtual void setXmlNls(String xmlNls) { _xmlNls = xmlNls; }

		//gets widget
		public virtual String getWidget() { return _widget; } 
		
		//gets adapter
		public virtual String getAdapter() { return _adapter; } 
		
		//------------------------------------------
		//sets the find in portalUid
		public virtual void setFindInPortalUid(String portalUid)
		{
			_findInPortalUid = portalUid;
		}

		//------------------------------------------
		//sets the tag name
		public virtual void setTag(String tag)
		{
			_tag = tag;
		}

		//------------------------------------------
		//sets the location of the xml resource embedded in the CATSettingQuery
		public virtual void setXmlDlg(String xmlDlg)
		{
			_xmlDlg = xmlDlg;
		}

		//sets widget
		public virtual void setWidget(String widget)
		{
			_widget = widget;
		}

		//sets adapter
		public virtual void setAdapter(String adapter)
		{
			_adapter = adapter;
		}

		//------------------------------------------
		//gets the persistentQuery
		public virtual PPRPersistencyQuery getPersistentQuery()
		{
			return _persistentQuery;
		}

		//------------------------------------------
		//sets the persistentQuery
		public virtual void setPersistentQuery(PPRPersistencyQuery persistentQuery)
		{
			_persistentQuery = persistentQuery;
		}

		//------------------------------------------
		//gets the persistencyQueryManager
		public static PPRPersistencyQueryManager getPersistencyQueryManager(CATSession session)
		{
			PPRPersistencyQueryManager rep = null;
			PPRPersistencyQueryServer server = (PPRPersistencyQueryServer)CATServerManager.getServer(session.getEnv(), "CATPPRPersistencyQuery");
			// Null when no CATPPRPersistencyQuery server is registered for the session
			// environment; getSettingQuery calls the result without checking.
			if (server != null)
				rep = server.getPersistencyQueryManager();
			return rep;
		}
	}
}
