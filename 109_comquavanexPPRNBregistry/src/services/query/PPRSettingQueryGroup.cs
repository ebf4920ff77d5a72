/*
 * Holds a list of PPRSettingQuery children, either read from XML settings or built from the
 * adapters that offer search widgets. Two shared static CATXmlApplication instances parse the old
 * and the new setting formats into a group. Lookups walk the children and compare the string form
 * of each portal uid. getDefaultSettingsFromXmlAdapter asks the register manager for adapters,
 * keeps only their SimpleSearch and AdvancedSearch widgets, and adds one query per adapter and
 * widget with a localized tag.
 */
using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.register;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNBregistry.services.query
{
	public partial class PPRSettingQueryGroup : PPRXmlBase
	{
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		//new setting must match tags in xml .dlg files in default setting
		public const String SETTING_REPO_NAME = "PPRNavigator";
		/// <summary>
		/// PPRSettingQuery.getSettingQuery loads the group under this name when a portal uid has
		/// type QUERYXMLDlg.
		/// </summary>
		public const String OLD_SETTING_NAME = "QuerySettings";
		public const String SETTING_NAME = "QueryListSettings";

		/// <summary>
		/// These static parsers must be assigned before readOldQueries or readQueries runs, or
		/// those calls dereference null.
		/// </summary>
		public static CATXmlApplication oldXmlApplication;
		public static CATXmlApplication xmlApplication;

		private static PPRSettingQueryGroup readOldQueries(java.io.Reader reader)
		{
			// The parser is shared by every caller, so its location is reset here to drop whatever
			// an earlier read left behind.
			oldXmlApplication.setXmlLocation(null);
			return (PPRSettingQueryGroup)oldXmlApplication.readXmlStream(reader);
		}

		private static PPRSettingQueryGroup readQueries(java.io.Reader reader)
		{
			xmlApplication.setXmlLocation(null);
			return (PPRSettingQueryGroup)xmlApplication.readXmlStream(reader);
		}

		public PPRSettingQueryGroup(ICATXml parent) : base(parent)
		{
		}
		
		public PPRSettingQueryGroup()
		{
		}
		
		public override Object getObject()
		{
			return this;
		}

		//------------------------------------------
		//gets an enumeration of this group queries
		public virtual java.util.Vector getQueries()
		{
			// A fresh Vector is built on each call, so callers can change it without touching the
			// group's children; it is empty when there are no children.
			java.util.Vector rep = new java.util.Vector();
			java.util.Enumeration children = getChildren();
			if (children != null)
				while (children.hasMoreElements())
					rep.addElement(children.nextElement());
			return rep;
		}
		
		//------------------------------------------
		//gets a query from an id
		public virtual PPRSettingQuery getSettingQuery(PortalUID portalUid)
		{
			PPRSettingQuery rep = null;
			java.util.Enumeration children = getChildren();
			if (children != null)
			{
				// Matching uses the string form, so a uid built elsewhere matches when it prints
				// the same, parameters included. The first match wins, and the result is null when
				// nothing matches. Every child is cast to PPRSettingQuery.
				String pUid = portalUid.ToString();
				PPRSettingQuery child = null;
				while (children.hasMoreElements())
				{
					child = (PPRSettingQuery)children.nextElement();
					if (child.getPortalUid().ToString().Equals(pUid))
					{
						rep = child;
						break;
					}
				}
			}
			return rep;
		}

		//------------------------------------------
		//returns a new PPRSettingQueryGroup, with the queries specified by the setting 

		public static PPRSettingQueryGroup loadQueryGroup(CATSession session, String settingName)
		{
			bool showScopeError = true;
			CATSetting setting = new CATSetting(session.getEnv(), showScopeError);

			// The trailing true and this CATSetting are handed on to the overload that reads the
			// named setting.
			return loadQueryGroup(session, setting, settingName, true);
		}

		//------------------------------------------
		//saves queries to the setting repository

		public static void saveQueryGroup(CATSession session, java.util.Vector queries, String settingName)
		{
			bool showScopeError = true;
			CATSetting setting = new CATSetting(session.getEnv(), showScopeError);

			// Mirrors loadQueryGroup: a new CATSetting for the session environment is passed on
			// with the same flag.
			saveQueryGroup(session, queries, setting, settingName, true);
		}
		
		//------------------------------------------
		//gets the list of NLSStrings representing the session language that can be used for a search for documents
		public static PPRNLSStringArrayIF getAdapterListSupportingQueries(CATSession iSession)
		{
			// The first widget list names the search widgets and the second names QuickSearch,
			// Properties and Create; how each list is applied is left to the register manager. The
			// names are dumped to the trace only at trace level 1.
			PPRNLSStringArrayIF names = WSRegisterManager.getRegisterManager(iSession).getAdaptersSupportingAccessWidgets(iSession, new String[] {"SimpleSearch", "AdvancedSearch"}, new String[] {"QuickSearch","Properties","Create"});
			if (_trace.isTracing(1))
			{
				java.lang.StringBuffer names_dump = new java.lang.StringBuffer("");
				PPRNLSStringServices.dumpNLSStrings(iSession, names_dump, names, true);
				_trace.traceText("PPRSettingQueryGroup.getAdapterListSupportingQueries adapters=" + names_dump);
			}
			return names;
		}

		//------------------------------------------
		//gets the list of supported query widgets
		public static String[] getSupportedAccessQueryWidgets(CATSession iSession, String iAdapter)
		{
			String[] rep = WSRegisterManager.getRegisterManager(iSession).getSupportedAccessWidgets(iSession, iAdapter);
			java.util.Vector pertinents = new java.util.Vector();
			// Only SimpleSearch and AdvancedSearch survive, and a null answer from the register
			// manager yields an empty array rather than null.
			if (rep != null)
				for (int i=0; i<rep.Length; i++)
					if ("SimpleSearch".Equals(rep[i]) || "AdvancedSearch".Equals(rep[i]))
						pertinents.addElement(rep[i]);
			rep = new String[pertinents.size()];
			pertinents.copyInto(rep);
			return rep;
		}
		
		//------------------------------------------
		//gets the localized widget name
		public static String getQueryDefaultWidgetNlsName(CATSession iSession, String widget)
		{
			String rep = iSession.getMessageCatalog().get("PPRQueryBase", "Widget."+widget);
			// With no catalog entry the raw widget name is returned, for example "SimpleSearch".
			if (rep == null)
				rep = widget;
			return rep;
		}

		//------------------------------------------
		//gets the localized adapter name
		private static String getQueryDefaultName(CATSession iSession, String iAdapter, String iWidget, String iAdapterNlsName)
		{
			String rep = null;
			String catalogName = PPRAdapterServices.getMessageCatalogNameForAdapter(iSession, iAdapter);
			CATMessageCatalog catalog = iSession.getMessageCatalog();
			
			//first, tries with a local definition made in the adapter
			rep = catalog != null?catalog.get(catalogName, "Widget."+iWidget):null;
			if (rep == null)
			{
				//second, uses the generic nls definition
				String widgetName = catalog.get("PPRQueryBase", "Widget."+iWidget);
				if (widgetName == null)
					widgetName = iWidget;

				String pattern = catalog.get("PPRQueryBase", "DefaultQueryName");
				// Example: adapter NLS name "Parts" and widget "AdvancedSearch" with no catalog
				// entries give "Parts AdvancedSearch".
				if (pattern == null)
					pattern = "{0} {1}";

				Object[] args = {iAdapterNlsName, widgetName};
				rep = java.text.MessageFormat.format(pattern, args);
			}
			return rep;
		}

		//------------------------------------------
		//gets the queries in the adapter
		public static PPRSettingQueryGroup getDefaultSettingsFromXmlAdapter(CATSession iSession)
		{
			PPRSettingQueryGroup rep = new PPRSettingQueryGroup();
			java.util.Vector children = new java.util.Vector();
			if (_trace.isTracing(1))
				_trace.traceText("PPRSettingQueryGroup.getDefaultSettingsFromXmlAdapter");
			PPRNLSStringArrayIF adapterNames = getAdapterListSupportingQueries(iSession);
			if (adapterNames != null)
			{
				String[] widgets = null;
				PPRSettingQuery query = null;
				for (int i=0; i<adapterNames.getNameCount(); i++)
				{
					// getInternalName(i) names the adapter, and the same value becomes the query's
					// adapter, so PPRSettingQuery.getPortalUid later builds an id such as "2#"
					// plus that name.
					widgets = getSupportedAccessQueryWidgets(iSession, adapterNames.getInternalName(i));
					if (widgets != null)
					{
						for (int j=0; j<widgets.Length; j++)
							if ("SimpleSearch".Equals(widgets[j]) || "AdvancedSearch".Equals(widgets[j]))
							{
								query = new PPRSettingQuery();
								query.setTag(getQueryDefaultName(iSession, adapterNames.getInternalName(i), widgets[j], adapterNames.getNLSName(iSession, i)));
								query.setAdapter(adapterNames.getInternalName(i));
								query.setWidget(widgets[j]);
								children.addElement(query);
							}
					}
				}
			}
			// Children are set even when the vector is empty, so the group is never null and
			// simply has no queries when no adapter qualifies.
			rep.setChildren(children);
			return rep;
		}
	}
}
