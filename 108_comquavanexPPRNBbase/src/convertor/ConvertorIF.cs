using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.convertor
{
	/// <summary>Converts objects of an adapter to another form (type 3: the URL that opens each).</summary>
	public interface ConvertorIF
	{
		string[] convertTo(CATSession iSession, PortalUID[] iUids);
	}
}
