// The other half of CATHTMLTheme: themes read from resources/theme/<name>.CATTheme (key=value
// lines) found through CATInstallPath, cached by name; their images are looked up the same way.
using com.quavanex.catjdialog.theme;
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog.catjdghtml
{
	public partial class CATHTMLTheme
	{
		/// <summary>iName: a theme name or a servlet path ("/Blue"); none is the session's theme.</summary>
		public virtual CATTheme getDynamicTheme(CATSession iSession, string iName)
		{
			iName = iName == null ? "" : iName.TrimStart('/');
			if (iName.Length == 0)
				iName = CATTheme.getThemeName(iSession);
			lock (this)
			{
				if (resourcePath == null)
					resourcePath = iSession.getEnv().getValue("CATInstallPath", null);
				CATTheme theme = (CATTheme)_themes.get(iName);
				if (theme != null)
					return theme;
				theme = new CATTheme(iName, this);
				java.io.File file = CATUtilities.searchFile(resourcePath, "resources/theme/" + iName + ".CATTheme");
				if (file != null)
					theme.load(new java.io.FileReader(file));
				_themes.put(iName, theme);
				return theme;
			}
		}
	}
}
