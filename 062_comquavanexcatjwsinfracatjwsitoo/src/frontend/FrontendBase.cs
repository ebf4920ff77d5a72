/*
 * Gives frontends a common base that stores the FrontendSpec passed at construction and leaves
 * parsing and option handling to subclasses. A subclass turns input strings into an IModel in
 * parse and takes its option map in setOptions; both may throw FrontendException.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra.catjwsitools.model;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend
{
	[JavaInterfaces("1;com/quavanex/catjwsinfra/catjwsitools/frontend/IFrontend;")]
	public abstract class FrontendBase : IFrontend
	{
		[JavaFlags(0)]
		public FrontendSpec _spec;


		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public abstract IModel parse(string[] inputs);

		[JavaThrownExceptions("1;com/quavanex/catjwsinfra/catjwsitools/frontend/FrontendException;")]
		public abstract void setOptions(global::java.util.Map options);

		public FrontendBase(FrontendSpec spec)
		{
			// Stored as given, with no null check.
			this._spec = spec;
		}


		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
