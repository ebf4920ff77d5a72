using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.utils
{
	public partial class UIDTranslateServices
	{
		/// <summary>The translate service of a class named in the convertor settings; null for an empty name.</summary>
		static ITranslateService getTranslateInstance(string iClassName)
		{
			return iClassName.Length == 0 ? null : (ITranslateService)CATServletManager.newInstance(iClassName);
		}
	}
}
