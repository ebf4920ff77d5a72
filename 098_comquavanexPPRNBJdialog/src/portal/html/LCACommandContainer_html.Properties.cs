using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.portal.html
{
	/// <summary>
	/// The rendering properties half: the title bar's minimum height, and the length past which command
	/// names are shortened and how (environment values LCAMaxNameLength, default 30, and
	/// LCATruncationPolicy, default 0: keep the start; n > 0 keeps n leading characters, n &lt; 0 n trailing).
	/// </summary>
	public partial class LCACommandContainer_html
	{
		static LCACommandContainer_html()
		{
			MinTitleBarHeight = 20;
			MaxNameLength = -1;
		}

		private static void loadRenderingProperties(CATSession iSession)
		{
			int.TryParse(iSession.getEnv().getValue("LCATruncationPolicy", "0"), out TruncationPolicy);
			int length;
			MaxNameLength = int.TryParse(iSession.getEnv().getValue("LCAMaxNameLength", "30"), out length) ? length : 30;
		}
	}
}
