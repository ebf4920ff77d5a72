using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using global::java.io;
using global::java.util;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	/// <summary>
	/// Holds the state shared by the parser: the Java parser, the set of source directories, and
	/// the debug flag.
	/// </summary>
	public partial class ParserModel
	{

		[JavaFlags(0)]
		public IJavaParser _parser;

		[JavaFlags(0)]
		public Set _srcDirs;

		private static readonly CATTrace _trace;

		[JavaFlags(0)]
		public bool _debugMode;

		private static readonly CATTrace _intTrace;

		// original signature : Object clone()
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		// original signature : String toString()
		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}

	}

}
