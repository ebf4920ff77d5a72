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

		/// <summary>A root written with no body, form or table around it: a frameset (the work area's and LCA's renderers set 1).</summary>
		public const int ELEMENT = FRAMESET;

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
