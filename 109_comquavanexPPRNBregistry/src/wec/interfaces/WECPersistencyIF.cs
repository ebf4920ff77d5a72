using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBregistry.wec.interfaces
{
	/// <summary>A document repository of the "wec" adapter: stores, reads, declares, finds and removes documents.</summary>
	public interface WECPersistencyIF
	{
		PortalUID uploadDoc(CATSession iSession, string iName, string iType, sbyte[] iData);
		sbyte[] loadDoc(CATSession iSession, PortalUID iUID);
		void removeDoc(CATSession iSession, PortalUID iUID);
		void declareDoc(CATSession iSession, string iName, PortalUID iUID, string[] iMeta);
		PortalUID[] queryDoc(CATSession iSession, string[] iMeta, string iType, int iSearchType);
	}
}
