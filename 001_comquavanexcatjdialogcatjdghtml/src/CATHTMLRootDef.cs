using com.ms.vjsharp.cor;

namespace com.quavanex.catjdialog.catjdghtml
{
	[JavaInterface]
	public interface CATHTMLRootDef
	{
		/// <summary>
		/// Values accepted by setType, marking the root as a single frame or a frameset.
		/// </summary>
		public const int FRAME = 0;

		public const int FRAMESET = 1;

		/// <summary>A page element rendered inside another page (no html/body/form).</summary>
		public const int ELEMENT = 2;

		void setType(int type);

		/// <summary>
		/// Scripts are identified by name.
		/// </summary>
		void writeScript(string scriptName, string scriptBody);

		bool includeScript(string scriptName);

		void addBodyEventHandler(string @event, string handlerCode);

		void addBodyArgument(string arg, string val);
	}
}
