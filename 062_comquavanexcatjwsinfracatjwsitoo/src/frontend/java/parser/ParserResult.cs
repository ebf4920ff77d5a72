/*
 * Collects what parsing one Java source file yields: parameter-name lists and comments, both keyed
 * by name, plus the imports needed to expand simple type names. The parser fills it through the
 * add methods. getQualifiedName later resolves a simple name through explicit imports first, then
 * through wildcard packages, and caches each hit.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
using global::java.io;
using global::java.lang;
using global::java.util;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	public class ParserResult
	{

		/// <summary>
		/// Maps simple names to fully qualified names. It starts with the primitives, String and
		/// Object, and grows with single-type imports and with names found through package lookups.
		/// </summary>
		private Map _importedClassMap;

		/// <summary>
		/// Packages from wildcard imports; java.lang is always present.
		/// </summary>
		private Set _importedPackageSet;

		private Map _commentsMap;

		private Map _paramNamesMaps;

		private File _file;

		private static readonly CATTrace _intTrace = MainUtils.intTrace;

		public ParserResult(File file)
		{
			this._importedClassMap = new HashMap();
			this._importedPackageSet = new HashSet();
			this._commentsMap = new HashMap();
			this._paramNamesMaps = new HashMap();

			// Java imports java.lang implicitly, so it is added here as a wildcard package.
			_importedPackageSet.add("java.lang");
			
			// import of primitive types and their equivalent objects
			_importedClassMap.put("boolean", "boolean");
			_importedClassMap.put("byte", "byte");
			_importedClassMap.put("short", "short");
			_importedClassMap.put("int", "int");
			_importedClassMap.put("long", "long");
			_importedClassMap.put("float", "float");
			_importedClassMap.put("double", "double");
			_importedClassMap.put("String", "java.lang.String");
			_importedClassMap.put("Object", "java.lang.Object");

			this._file = file;
		}

		// original signature : File getFile()
		public virtual File getFile()
		{
			return _file;
		}

		// original signature : List getParameterNames(String)
		public virtual List getParameterNames(String name)
		{
			// Returns null when no list was added under that name; a later add for the same name
			// replaces the earlier list.
			return (List) _paramNamesMaps.get(name);
		}

		// original signature : String getComment(String)
		public virtual String getComment(String name)
		{
			return (String) _commentsMap.get(name);
		}

		// original signature : String toString()
		public override String ToString()
		{
			return "[ file = " + _file + "\nmethods = " + _paramNamesMaps + "\ncomments = " + _commentsMap + "]";
		}

		// original signature : void addParameterNames(String, List)
		[JavaFlags(0)]
		public virtual void addParameterNames(String name, List parameterNames)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addParameterNames(" + name + "," + parameterNames + ")");
			_paramNamesMaps.put(name, parameterNames);
		}

		// original signature : void addComment(String, String)
		[JavaFlags(0)]
		public virtual void addComment(String name, String comment)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addComment(" + name + "," + comment + ")");
			_commentsMap.put(name, comment);
		}

		// original signature : void addImport(String)
		[JavaFlags(0)]
		public virtual void addImport(String importValue)
		{
			if (_intTrace.isActivated())
				_intTrace.println("addImport(" + importValue + ")");
			// Example: in "java.util.*", ".*" starts at index 9, so "java.util" is added to the
			// package set. In "java.util.List" the last dot is at 9, so "List" maps to
			// "java.util.List". A name with no dot maps to itself, and a second import with the
			// same simple name replaces the first.
			int indice = StringImpl.lastIndexOf(importValue, ".*");
			if (indice != -1)
				_importedPackageSet.add(StringImpl.substring(importValue, 0, indice));
			else
			{
				indice = StringImpl.lastIndexOf(importValue, ".");
// UPGRADE_NOTE: Add one to index for correct import naming.  
				String name = StringImpl.substring(importValue, 1 + indice);
				_importedClassMap.put(name, importValue);
			}
		}

		// original signature : String getQualifiedName(String)
		[JavaFlags(0)]
		public virtual String getQualifiedName(String localName)
		{
			// A name that already contains a dot is treated as qualified and returned unchanged.
			if (StringImpl.indexOf(localName, (char) (0x2e)) != -1)
				return localName;
			String importValue = (String) _importedClassMap.get(localName);
			if (importValue == null)
			{
				Iterator it = _importedPackageSet.iterator();
				Class foundClass = null;
				// Each wildcard package is tried with Class.forName, in set iteration order, until
				// one loads. The lookup uses classes loadable at run time, not the parsed sources,
				// and a hit is cached in _importedClassMap.
				while (foundClass == null && it.hasNext())
				{
					String packageName = (String) it.next();
					importValue = packageName + "." + localName;
					try
					{
						foundClass = Class.forName(importValue);
					}
					catch (ClassNotFoundException e)
					{
						_intTrace.printStackTrace(e);
					}
					if (foundClass != null)
						_importedClassMap.put(localName, importValue);
				}
				// When nothing matches, the simple name itself is returned.
				if (foundClass == null)
					importValue = localName;
			}
			if (_intTrace.isActivated())
				_intTrace.println("getQualifiedName(" + localName + ") = " + importValue);
			return importValue;
		}

		// original signature : Object clone()
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
