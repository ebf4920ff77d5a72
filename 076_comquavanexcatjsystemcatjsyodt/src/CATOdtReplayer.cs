/*
 * Declares the ODT replayer as an implementation of CATIOdt; the members here are only the clone
 * and string conversions that every class in this namespace carries.
 */
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;
namespace com.quavanex.catjsystem.catjsyodt
{
	[JavaInterfaces("1;com/quavanex/catjsystem/catjsyodt/CATIOdt;")]
	public class CATOdtReplayer : CATIOdt
	{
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
	}
}
