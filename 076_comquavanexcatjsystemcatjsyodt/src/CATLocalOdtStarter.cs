/*
 * Starts a local ODT run: main only constructs a CATLocalOdtStarter from the command-line
 * arguments and the environment properties. The nested MonitorListener is bound to one starter and
 * writes each monitor message it receives to standard output.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	public sealed partial class CATLocalOdtStarter
	{
		private string _envName;

		public static void main(string[] args, java.util.Properties iEnvironment)
		{
			// The new instance is neither stored nor returned.
			new CATLocalOdtStarter(args, iEnvironment);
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

		[JavaFlags(32)]
		[InnerAttribute]
		[JavaInterfaces("1;com/quavanex/catjsystem/catjsymonitor/CATIMonitorListener;")]
		public class MonitorListener : com.quavanex.catjsystem.catjsymonitor.CATIMonitorListener
		{
			private CATLocalOdtStarter _starter;

			public virtual void writeToClient(string message)
			{
				// Each message goes straight to System.out as one line, with no framing and no
				// locking.
				java.lang.System.@out.println(message);
			}

			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[JavaFlags(4227076)]
			public virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}

			public MonitorListener(CATLocalOdtStarter iStarter)
			{
				_starter = iStarter;
				com.ms.vjsharp.lang.ObjectImpl.getClass(iStarter);
			}
		}
	}
}
