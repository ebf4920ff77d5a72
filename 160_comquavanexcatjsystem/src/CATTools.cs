using System;

namespace com.quavanex.catjsystem
{
	/// <summary>Console and stream helpers of the framework.</summary>
	public sealed class CATTools
	{
		public static void printLine(string iMessage)
		{
			java.lang.System.@out.println(iMessage);
		}

		/// <summary>Prints the message in a frame of '*' lines; iTop/iBottom draw the upper/lower line.</summary>
		public static void printFramed(string iMessage, bool iTop, bool iBottom)
		{
			string[] lines = (iMessage ?? "").Replace("\r", "").Split('\n');
			int width = 0;
			foreach (string l in lines)
				width = Math.Max(width, l.Length);
			string rule = new string('*', width + 4);
			if (iTop)
				java.lang.System.@out.println(rule);
			foreach (string l in lines)
				java.lang.System.@out.println("* " + l.PadRight(width) + " *");
			if (iBottom)
				java.lang.System.@out.println(rule);
		}

		public static string getStack(java.lang.Throwable iThrow)
		{
			java.io.StringWriter sw = new java.io.StringWriter();
			iThrow.printStackTrace(new java.io.PrintWriter(sw));
			return sw.ToString();
		}

		/// <summary>Reads one '\n'-ended line (the '\r' before it dropped); null at end of stream.</summary>
		public static string readLine(java.io.InputStream iInput)
		{
			java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream();
			int c;
			while ((c = iInput.read()) >= 0 && c != '\n')
				if (c != '\r')
					buf.write(c);
			if (c < 0 && buf.size() == 0)
				return null;
			return buf.ToString();
		}

		/// <summary>Reads the stream to its end.</summary>
		public static string readAll(java.io.InputStream iInput)
		{
			java.io.ByteArrayOutputStream buf = new java.io.ByteArrayOutputStream();
			sbyte[] b = new sbyte[4096];
			int n;
			while ((n = iInput.read(b)) > 0)
				buf.write(b, 0, n);
			return buf.ToString();
		}
	}
}
