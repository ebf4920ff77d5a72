/*
 * Starts a remote ODT run: main only constructs a CATRemoteOdtStarter from the arguments and the
 * environment. marchallArgs writes the argument list to a stream as plain text lines.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public sealed partial class CATRemoteOdtStarter
	{
		private string _wasURL;

		private static string SERVER_AUTHORIZATION;

		public static void main(string[] args, java.util.Properties iEnvironment)
		{
			new CATRemoteOdtStarter(args, iEnvironment);
		}

		[JavaThrownExceptions("1;java/io/IOException;")]
		private void marchallArgs(string[] args, java.io.OutputStream iOutput)
		{
			// The count line comes first, then one line per argument, each ended by byte 10
			// ('\n'); arguments {"a","bc"} produce "2\na\nbc\n".
			iOutput.write(com.ms.vjsharp.lang.StringImpl.getBytes(com.ms.vjsharp.lang.StringImpl.valueOf(args.Length)));
			iOutput.write(10);
			for (int i = 0; i < args.Length; i++)
			{
				iOutput.write(com.ms.vjsharp.lang.StringImpl.getBytes(args[i]));
				iOutput.write(10);
			}
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
