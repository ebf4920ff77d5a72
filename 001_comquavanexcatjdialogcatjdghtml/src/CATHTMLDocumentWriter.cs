// The writer every renderer writes its HTML through: body text (java.io.Writer), header, named
// scripts, hidden form inputs and body event handlers. impl.CATDocWriterImpl implements it.
using java.io;

namespace com.quavanex.catjdialog.catjdghtml
{
	public abstract class CATHTMLDocumentWriter : Writer
	{
		/// <summary>setReloadOnResize policies, combined with OR.</summary>
		public const int RELOAD_ON_HORIZONTAL_RESIZE = 1;
		public const int RELOAD_ON_VERTICAL_RESIZE = 2;

		public const int ELEMENT = CATHTMLRootDef.ELEMENT;

		public static string encodeAsHTML(string iText)
		{
			return CATHTMLUtilities.encodeAsHTML(iText);
		}

		public static string encodeAsHTML(string iText, bool iKeepLines)
		{
			return CATHTMLUtilities.encodeAsHTML(iText, iKeepLines);
		}

		public abstract void addIndent();
		public abstract void removeIndent();
		public abstract int getIndent();
		public abstract void newline();
		public abstract void writeInHeader(string str);
		public abstract void writeInBody(string str);
		public abstract void writeScript(string scriptName, string scriptBody);
		public abstract bool isScriptWritten(string scriptName);
		public abstract bool includeScript(string scriptName);
		public abstract void setReloadOnResize();
		public abstract void setReloadOnResize(int iPolicy);
		public abstract void addHiddenInput(string name, string value);
		public abstract void addBodyEventHandler(string @event, string handlerCode, bool iExecuteFirst);
		public abstract string getFormName();

		public virtual void addBodyEventHandler(string @event, string handlerCode)
		{
			addBodyEventHandler(@event, handlerCode, false);
		}

		/// <summary>Writes the string and ends the line.</summary>
		public virtual void writeln(string str)
		{
			write(str);
			newline();
		}

		public virtual void writeln()
		{
			newline();
		}

		/// <summary>Writes the text encoded as HTML.</summary>
		public virtual void writeAsHTML(string str)
		{
			write(CATHTMLUtilities.encodeAsHTML(str));
		}

		public override void flush() { }

		public override void close() { }
	}
}
