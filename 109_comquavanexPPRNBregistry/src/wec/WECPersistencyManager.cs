using com.quavanex.catjsystem;
using com.quavanex.PPRNBregistry.wec.interfaces;

namespace com.quavanex.PPRNBregistry.wec
{
	/// <summary>
	/// The repository the "wec" adapter uses: the value of the Repository setting in the XML value
	/// "wec" of the PPRNavigator settings, whose class is named in the WECRepositories settings.
	/// </summary>
	public class WECPersistencyManager
	{
		public static WECPersistencyIF getPersistency(CATSession iSession)
		{
			CATSetting setting = new CATSetting(iSession.getEnv(), false);
			string wec = setting.getString("PPRNavigator", "wec", null);
			if (wec == null)
				return null;
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(wec);
			System.Xml.XmlElement repository = (System.Xml.XmlElement)doc.SelectSingleNode("//Setting[@name='Repository']");
			string name = repository == null ? null : repository.GetAttribute("value");
			string className = name == null ? null : setting.getString("WECRepositories", name, null);
			return className == null ? null : (WECPersistencyIF)CATServletManager.newInstance(className);
		}
	}
}
