using System;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBregistry.services.query
{
	public partial class PPRSettingQueryGroup
	{
		static PPRSettingQueryGroup()
		{
			xmlApplication = new CATXmlApplication();
			xmlApplication.register("Queries", typeof(PPRSettingQueryGroup));
			xmlApplication.register("Query", typeof(PPRSettingQuery));
			oldXmlApplication = xmlApplication;
		}

		/// <summary>The queries kept as XML under settingName in the repository PPRNavigator; an empty group without them.</summary>
		public static PPRSettingQueryGroup loadQueryGroup(CATSession session, CATSetting setting, String settingName, bool iShowErrors)
		{
			String xml = setting.getString(SETTING_REPO_NAME, settingName, null);
			if (xml == null)
				return new PPRSettingQueryGroup();
			try
			{
				return readQueries(new java.io.StringReader(xml));
			}
			catch (CATRuntimeError e)
			{
				if (iShowErrors)
					_trace.traceText("PPRSettingQueryGroup.loadQueryGroup " + settingName + ": " + e.getMessage());
				return new PPRSettingQueryGroup();
			}
		}

		/// <summary>Puts the queries as XML under settingName in the repository, written to its file when iSave.</summary>
		public static void saveQueryGroup(CATSession session, java.util.Vector queries, CATSetting setting, String settingName, bool iSave)
		{
			PPRSettingQueryGroup group = new PPRSettingQueryGroup();
			for (int i = 0; queries != null && i < queries.size(); i++)
				group.addChild((ICATXml)queries.elementAt(i));
			setting.setString(SETTING_REPO_NAME, settingName, xmlApplication.getXml(group, false));
			if (iSave)
				setting.save(SETTING_REPO_NAME);
		}
	}
}
