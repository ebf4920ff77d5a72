/*
 * Finds the Java source of a named class under the configured source directories and runs the Java
 * parser over it, returning the filled ParserResult. _srcDirs and _parser must both be set before
 * parseClass is called.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using global::java.io;
using global::java.util;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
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

		// The source files of the interfaces: the parser reads the file of a class found in the
		// source directories.
		public virtual ParserResult parseClass(string className)
		{
			// Example: "a.b.Foo" becomes "a/b/Foo.java", which is checked against each directory
			// in the set's iteration order; the first directory that holds the file wins.
			string relative = className.Replace('.', '/') + ".java";
			global::java.util.Iterator i = _srcDirs.iterator();
			while (i.hasNext())
			{
				global::java.io.File file = new global::java.io.File(i.next().ToString(), relative);
				if (!file.exists())
					continue;
				ParserResult result = new ParserResult(file);
				// The parser is reset onto the new file before parsing, so one parser instance
				// serves every call.
				_parser.ReInit(new global::java.io.FileInputStream(file));
				_parser.CompilationUnit(result);
				return result;
			}
			// Reached when no directory holds the file, including when _srcDirs is empty.
			throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("Source of " + className + " not found");
		}
	}

}
