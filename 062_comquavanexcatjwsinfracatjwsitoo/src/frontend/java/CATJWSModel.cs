/*
 * Builds a web service model of one compiled Java interface, along with the pieces that step
 * needs. JavaFrontend.processInterface reads the class by reflection. When a ParserModel is
 * present, it also pairs the class with a parse of its source to get parameter names and doc
 * comments, then turns each method into IParameter and IMethod objects made by the JavaFactory.
 * getV5Location derives a framework and module pair from a source file path; that pair is attached
 * to the interface and to Holder parameters as a V5LocationInfo extension. JavaFrontendSpec lists
 * this front end's command options, and JavaCharStream is a circular character buffer that tracks
 * line and column per character and lets a tokenizer back up and replay input.
 */
using System;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java;
using com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser;
using com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser;
using com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl;

namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{

	/// <summary> Defines a Java front end for web service model generation.
	/// </summary>
	public partial class JavaFrontend:com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendBase
	{
		/// <summary>
		/// processInterface dereferences this for every type, parameter, method and the interface
		/// itself, and the constructor does not assign it, so it must be set before processing.
		/// </summary>
		public JavaFactory _factory;
		public global::java.util.List _urls;
		public global::java.util.Set _srcDirs;
		/// <summary>
		/// When null, processInterface works from reflection alone: framework and module keep the
		/// placeholders "framework" and "module", argument names become param0, param1, and so on,
		/// and no doc comments are read.
		/// </summary>
		public ParserModel _javaParser;
		/// <summary>
		/// Static, so it is shared by every JavaFrontend. It is only called when a source comment
		/// was found, so it must be set before processing with a parser.
		/// </summary>
		public static CommentModel _commentParser;
		/// <summary>
		/// Caches a ParserResult per Holder class, so a Holder type used by many parameters or
		/// methods is parsed once per frontend instance.
		/// </summary>
		public global::java.util.Map _holderToParsedHolder;
		public bool _auto;

		public JavaFrontend(com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendSpec spec):base(spec)
		{
			_urls = new global::java.util.ArrayList();
			_srcDirs = new global::java.util.HashSet();
			_holderToParsedHolder = new global::java.util.HashMap();
		}

		/// <summary>
		/// Rejects non-public classes, then builds one IMethod per reflected public method and
		/// wraps them in an IInterface whose QName comes from the framework, module and local name.
		/// Java type and location extensions are attached to the interface and to each Holder
		/// parameter.
		/// </summary>
		public virtual com.quavanex.catjwsinfra.catjwsitools.model.IInterface processInterface(global::java.lang.Class klass)
		{
			System.String iface_name = klass.getName();
			
			if ((klass.getModifiers() & global::java.lang.reflect.Modifier.PUBLIC) == 0)
				throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("JavaFrontend error: The " + iface_name + " interface is not public");
			
			// Placeholders kept when there is no source parser; they flow into the namespace and
			// the location extension unchanged.
			System.String framework = "framework";
			System.String module = "module";
			System.String local_name = MainUtils.getLocalName(iface_name);
			ParserResult parsed = null;
			if (_javaParser != null)
			{
				parsed = _javaParser.parseClass(iface_name);
				// getV5Location throws when the path fits neither folder layout, so with a parser
				// every interface source must sit under a recognised folder.
				System.String[] tmp = getV5Location(parsed.getFile());
				framework = tmp[0];
				module = tmp[1];
			}
			
			javax.xml.@namespace.QName iface_qname = new javax.xml.@namespace.QName(com.quavanex.catjwsinfra.catjwsitools.model.Namespaces.getWsdlNamespace(framework, module, local_name), local_name);
			
			// Three shared direction sets: "any" is IN only for plain arguments, "bottom" is OUT
			// only for the return value, and "top_bottom" is IN and OUT for Holder arguments.
			global::java.util.Set arg_dirs_any = new global::java.util.TreeSet();
			arg_dirs_any.add(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction.IN);
			global::java.util.Set arg_dirs_bottom = new global::java.util.TreeSet();
			arg_dirs_bottom.add(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction.OUT);
			global::java.util.Set arg_dirs_top_bottom = new global::java.util.TreeSet();
			arg_dirs_top_bottom.add(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction.IN);
			arg_dirs_top_bottom.add(com.quavanex.catjwsinfra.catjwsitools.model.IParameter.Direction.OUT);
			
			global::java.lang.reflect.Method[] methods = klass.getMethods();
			global::java.util.List method_models = new global::java.util.ArrayList(methods.Length);
			// Walks from last to first, so method_models ends up in the reverse of the getMethods
			// order.
			for (int i = methods.Length - 1; i >= 0; i--)
			{
				// Exceptions thrown.
				global::java.util.List exceptions = new global::java.util.ArrayList();
				// A method with no throws clause, or with any class other than CATServiceException
				// declared first, fails the whole interface below.
				global::java.lang.Class[] exceptions_getexc = methods[i].getExceptionTypes();
				if (exceptions_getexc != null)
				{
					for (int excs = 0; excs < exceptions_getexc.Length; excs++)
					{
						exceptions.add(exceptions_getexc[excs]);
					}
				}
				// CATServiceException is a exception we don't model
				if (exceptions.size() == 0 || !exceptions.get(0).Equals(global::java.lang.Class.FromType(typeof(CATServiceException))))
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("The " + methods[i] + " method has an unexpected throws clause: " + exceptions);
				
				// Data.
				System.String method_description = null;
				global::java.util.Map parameters = null;
				global::java.util.Map replicas = null;
				global::java.util.List other_comments = null;
				if (parsed != null)
				{
					// Method comments are keyed by the reflected Method.ToString text, and the
					// interface comment by the class name.
					System.String comment = parsed.getComment(methods[i].ToString());
					if (comment != null)
					{
						CommentResult cr = _commentParser.parseComment(comment);
						method_description = cr.getDescription();
						parameters = cr.getParametersDescription();
						replicas = cr.getReplicas();
						other_comments = cr.getOtherComments();
					}
				}
				
				global::java.lang.Class[] argument_types = methods[i].getParameterTypes();
				global::java.util.List argument_models = new global::java.util.ArrayList(argument_types.Length);
				
				global::java.util.List arg_names = null;
				// parsed is always set here, because it was assigned whenever _javaParser is
				// non-null.
				if (_javaParser != null) arg_names = parsed.getParameterNames(methods[i].ToString());
				else
				{
					arg_names = new global::java.util.ArrayList();
					for (int k = 0; k < argument_types.Length; k++)
						arg_names.add("param" + k);
				}
				
				
				// Source and compiled signatures must agree in parameter count; for example, two
				// source names against three compiled parameters throws.
				if (arg_names == null || arg_names.size() != argument_types.Length)
					throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("The compiled version of the method " + methods[i] + " differs from the source version in " + parsed.getFile());
				
				for (int j = 0; j < argument_types.Length; j++)
				{
					// Any parameter whose type is Holder or a subtype of it gets IN and OUT; every
					// other parameter gets IN only.
					global::java.util.Set dir = global::java.lang.Class.FromType(typeof (com.quavanex.catjwsinfra.catjwsitype.Holder)).isAssignableFrom(argument_types[j]) ? arg_dirs_top_bottom : arg_dirs_any;
					
					System.String name = (System.String) arg_names.get(j);
					// A replica entry keyed by the parameter name replaces the QName derived from
					// the Java class; the same lookup with key "return" applies to the result.
					javax.xml.@namespace.QName argument_type = (replicas != null && replicas.containsKey(name)) ? (javax.xml.@namespace.QName) replicas.get(name) : JavaFactory.getExternalName(argument_types[j]);
					com.quavanex.catjwsinfra.catjwsitools.model.IType type = _factory.createType(argument_type);
					System.String argument_description = parameters != null?(System.String) parameters.get(name):null;
					com.quavanex.catjwsinfra.catjwsitools.model.IParameter argument = _factory.createParameter(type, argument_description, null, new javax.xml.@namespace.QName(name), dir);
					
					// Reference comparison suffices because dir is always one of the two local set
					// instances picked above.
					if (dir == arg_dirs_top_bottom)
					{
						System.String frmwrk = "framework";
						System.String mdl = "module";
						
						if (_javaParser != null)
						{
							ParserResult fileresult = (ParserResult) _holderToParsedHolder.get(argument_types[j]);
							if (fileresult == null)
							{
								fileresult = _javaParser.parseClass(argument_types[j].getName());
								_holderToParsedHolder.put(argument_types[j], fileresult);
							}
							// Uses the location of the Holder class's own source file, not the
							// interface's.
							System.String[] fileloc = getV5Location(fileresult.getFile());
							frmwrk = fileloc[0];
							mdl = fileloc[1];
						}
						
						// Adding the java type
						argument.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType(argument_types[j].getName(), "null", argument));
						
						// Adding the java v5 location
						argument.addExtension("java.v5location", new V5LocationInfo(frmwrk, mdl, argument));
					}
					
					argument_models.add(argument);
				}
				
				com.quavanex.catjwsinfra.catjwsitools.model.IParameter ret;
				// A void return leaves ret null, so the method gets no result parameter.
				if (methods[i].getReturnType() == null || methods[i].getReturnType().Equals(global::java.lang.Void.TYPE))
					ret = null;
				else
				{
					javax.xml.@namespace.QName return_name = (replicas != null && replicas.containsKey("return")) ? (javax.xml.@namespace.QName) replicas.get("return") : JavaFactory.getExternalName(methods[i].getReturnType());
					com.quavanex.catjwsinfra.catjwsitools.model.IType ret_type = _factory.createType(return_name);
					System.String ret_doc = (parameters == null)?null:(System.String) parameters.get("return");
					// The result parameter is always named retval and is OUT only.
					ret = _factory.createParameter(ret_type, ret_doc, null, new javax.xml.@namespace.QName("retval"), arg_dirs_bottom);
				}
				
				com.quavanex.catjwsinfra.catjwsitools.model.IMethod method = _factory.createMethod(new javax.xml.@namespace.QName(methods[i].getName()), method_description, other_comments, argument_models, ret, "", com.quavanex.catjwsinfra.catjwsitools.model.IMethod.Style.DOCUMENT);
				method_models.add(method);
			}
			
			System.String iface_description = null;
			global::java.util.List iface_comments = null;
			// Stays -1, and iid stays null, when the interface has no source comment.
			int caalevel = - 1;
			com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.GUID iid = null;
			if (parsed != null)
			{
				System.String comment = parsed.getComment(klass.getName());
				if (comment != null)
				{
					CommentResult cr = _commentParser.parseComment(comment);
					iface_description = cr.getDescription();
					iface_comments = cr.getOtherComments();
					caalevel = cr.getCaaLevel();
					iid = cr.getIid();
				}
			}
			
			com.quavanex.catjwsinfra.catjwsitools.model.IInterface iface = _factory.createInterface(iface_qname, iface_description, iface_comments, method_models, caalevel);
			
			// Adding the java type
			iface.addExtension("java.type", new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.JavaType(iface_name, "null", iface, iid));
			
			// Adding the java v5 location
			iface.addExtension("java.v5location", new V5LocationInfo(framework, module, iface));
			
			return iface;
		}
		/// <summary>
		/// Splits an absolute path into its components and scans from the deepest one up; the first
		/// matching layout gives {framework, module}. If neither layout matches, it throws.
		/// </summary>
		public static System.String[] getV5Location(global::java.io.File file)
		{
			System.String[] result = new System.String[2];
			
			global::java.util.List array = new global::java.util.ArrayList();
			// StringTokenizer drops empty pieces, so a leading or doubled separator adds no empty
			// component.
			global::java.util.StringTokenizer tokenizer = new global::java.util.StringTokenizer(file.getAbsolutePath(), global::java.io.File.separator);
			while (tokenizer.hasMoreTokens())
				array.add(tokenizer.nextToken());
			
			// Scans path components from the deepest upward and stops at the first match. Index 0
			// is never tested, so i - 1 is always valid. For
			// C:\ws\ZALDAVO.A00\PublicInterfaces\X.cs the result is {"ZALDAVO.A00",
			// "PublicInterfaces"}.
			for (int i = array.size() - 1; i > 0; i--)
			{
				System.String token = (System.String) array.get(i);
				if (token.Equals("ProtectedInterfaces") || token.Equals("PublicInterfaces"))
				{
					result[0] = (System.String) array.get(i - 1);
					result[1] = token;
					break;
				}
				// Second layout: for a path ending in Fw\Mod.mj\src\X.java the result is {"Fw",
				// "Mod"}; the i > 1 test keeps i - 2 in range.
				if (token.Equals("src"))  
				{
					System.String prev = (System.String) array.get(i-1);
					if (prev.EndsWith(".mj") && i > 1)
					{
						result[0] = (System.String) array.get(i-2);
						// Cuts at the last ".mj", so "A.mj.mj" gives "A.mj".
						result[1] = prev.Substring(0, (prev.LastIndexOf(".mj"))- (0));
						break;
					}
				}
			}
			
			if (result[0] == null)
				throw new com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendException("JavaFrontend error: Unable to compute the framework of file " + file);
			
			return result;
		}
	}
}
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{
	
	/// <summary> Define a 'java' frontend input.
	/// </summary>
	public class JavaFrontendSpec:com.quavanex.catjwsinfra.catjwsitools.frontend.FrontendSpec
	{
		/// <summary>
		/// The string passed to the base names the JavaFrontend class that this spec configures.
		/// </summary>
		public JavaFrontendSpec():base("com.quavanex.catjwsinfra.catjwsitools.frontend.java.JavaFrontend")
		{
			// Keys are the option constants declared below, and values are their help text.
			_validOptions = new global::java.util.HashMap();
			_validOptions.put(URL_OPTION, "URL to be passed to the URLClassLoader which will load the inputs");
			_validOptions.put(SRC_OPTION, "directory when the source code for the classes to parse can be found");
			_validOptions.put(AUTO_OPTION, "{true|false} replace information parsed from source with automatically generated identifiers");
			
			// input name
			_name = "java";
			_description = "Creates a web service model from compiled java classes";
		}
		public const System.String URL_OPTION = "-url";
		public const System.String SRC_OPTION = "-src";
		public const System.String AUTO_OPTION = "-auto";
	}
}
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java
{
	
	/// <summary> Defines the extension infomation for java Framework and Module from which the interface was instrumented.
	/// </summary>
	public class V5LocationInfo : com.quavanex.catjwsinfra.catjwsitools.model.IModelExtension
	{

        /// <returns> The module's name that the interface belongs to in the source code where it was instrumented from.
        /// </returns>
		virtual public System.String getModuleName()
		{
            return _moduleName;
		}
		public System.String _moduleName;

        /// <returns> The Framework's name that the interface belongs to in the source code where it was instrumented from.
        /// </returns>
		virtual public System.String getFrameworkName()
		{
			return _frameworkName;
		}
		public System.String _frameworkName;

		/// <summary>
		/// The interface or parameter that processInterface attaches this extension to.
		/// </summary>
		public com.quavanex.catjwsinfra.catjwsitools.model.IModelElement _element;

        /// <summary> This construct an object with the given framework location and module location for a given model element "typically IInterface"
		///  </summary>
		/// <param name="frameworkName">The name of the framework the element is linked with.
		/// </param>
		/// <param name="moduleName">The name of the module the element is linked with.
		/// </param>
		/// <param name="element">The model element the information belongs do.
		/// </param>
        public V5LocationInfo(System.String frameworkName, System.String moduleName, com.quavanex.catjwsinfra.catjwsitools.model.IModelElement element):base()
		{
			// Stored as given; these are the placeholders "framework" and "module" when no source
			// parser was used.
			_frameworkName = frameworkName;
			_moduleName = moduleName;
			_element = element;
		}
		/// <summary>
		/// Renders as framework/module, for example "ZALDAVO.A00/PublicInterfaces".
		/// </summary>
		override public System.String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(_frameworkName);
			sb.Append("/");
			sb.Append(_moduleName);
			return sb.ToString();
		}

		// @Override (1.6)
		/// <returns> This method will return a String representing the unique identifier of the extension (DNBIWSTools standard defined extension ids are "java.v5location")
		/// </returns>
		virtual public System.String getExtensionIdentifier()
		{
			// The same key processInterface uses when calling addExtension with this object.
			return "java.v5location";
		}
		// @Override (1.6)
		/// <returns> This method will return an IModelElement object representing the underlying model element being extended
		/// </returns>
		virtual public com.quavanex.catjwsinfra.catjwsitools.model.IModelElement getModelElement()
		{
			return _element;
		}
	}
}
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	
	/// <summary>An implementation of interface CharStream, where the stream is assumed to
	/// contain only ASCII characters (with java-like unicode escape processing).
	/// </summary>
	public partial class JavaCharStream
	{
		public const bool staticFlag = false;
		/// <summary>
		/// Index in buffer of the last character handed out; -1 means none yet in the current
		/// token.
		/// </summary>
		public int bufpos = - 1;

        public int bufsize;
		/// <summary>
		/// Slot limit up to which buffer may be written before AdjustBuffSize must make room.
		/// </summary>
		public int available;
		public int tokenBegin;

		public int column = 0;
		public int line = 1;

		/// <summary>
		/// A newline only raises line on the following character, so these flags carry it across
		/// one call.
		/// </summary>
		public bool prevCharIsCR = false;
		public bool prevCharIsLF = false;

		public global::java.io.Reader inputStream;

		public int[] bufline;
		public int[] bufcolumn;

        /// <summary>
        /// Raw characters read from inputStream in blocks of up to 4096; nextCharInd is the last
        /// one consumed and maxNextCharInd the count filled.
        /// </summary>
        public char[] nextCharBuf;
		public char[] buffer;
		public int maxNextCharInd = 0;
		public int nextCharInd = - 1;
		/// <summary>
		/// Number of backed-up characters that BeginToken will replay from buffer before any new
		/// input is read.
		/// </summary>
		public int inBuf = 0;
		
		/// <summary>Convert a hexidecimal string to its integer value.</summary>
		/// <param name="c">hexidecimal char to convert to an int</param>
		/// <returns>int equivalent to param c</returns>
		static public int hexval(char c)
		{
			// Accepts one hex digit in either case; any other character throws IOException.
			switch (c)
			{
				
				case '0': return 0;
					
				case '1': return 1;
					
				case '2': return 2;
					
				case '3': return 3;
					
				case '4': return 4;
					
				case '5': return 5;
					
				case '6': return 6;
					
				case '7': return 7;
					
				case '8': return 8;
					
				case '9': return 9;
					
				case 'a': 
				case 'A': return 10;
					
				case 'b': 
				case 'B': return 11;
					
				case 'c': 
				case 'C': return 12;
					
				case 'd': 
				case 'D': return 13;
					
				case 'e': 
				case 'E': return 14;
					
				case 'f': 
				case 'F': return 15;
					
			}
			
			throw new global::java.io.IOException();
		}
		
		/// <summary>Fill one block of the input buffer</summary>
		public virtual void  FillBuff()
		{
			// Once the raw block has been filled to 4096 and consumed, refilling restarts at index
			// 0.
			if (maxNextCharInd == 4096)
				maxNextCharInd = nextCharInd = 0;
			
			int i;
			try
			{
				// Reads only into the space left in the block. End of stream (-1) closes the
				// reader and is reported as IOException.
				if ((i = inputStream.read(nextCharBuf, maxNextCharInd, 4096 - maxNextCharInd)) == - 1)
				{
					inputStream.close();
					throw new global::java.io.IOException();
				}
				else
					maxNextCharInd += i;
				
				return ;
			}
			catch (global::java.io.IOException)
			{
				// Steps bufpos back one slot for the character that was not delivered; backup(0)
				// only wraps -1 to bufsize - 1. The exception is always rethrown to the caller.
				if (bufpos != 0)
				{
					--bufpos;
					backup(0);
				}
				else
				{
					bufline[bufpos] = line;
					bufcolumn[bufpos] = column;
				}
				throw;
			}
		}
		
		/// <summary>Returns the next character.</summary>
		public virtual char ReadByte()
		{
			// Pre-increment: a refill happens only after every filled raw character has been
			// consumed.
			if (++nextCharInd >= maxNextCharInd)
				FillBuff();
			
			return nextCharBuf[nextCharInd];
		}
		
		/// <summary>Obtain and return the next character.</summary>
		public virtual char BeginToken()
		{
			// Replays a backed-up character, wrapping from slot bufsize - 1 to 0, and starts the
			// token there.
			if (inBuf > 0)
			{
				--inBuf;
				if (++bufpos == bufsize)
					bufpos = 0;
				
				tokenBegin = bufpos;
				return buffer[bufpos];
			}
			
			// With nothing backed up, a new token restarts at slot 0 and readChar delivers its
			// first character.
			tokenBegin = 0;
			bufpos = - 1;
			
			return readChar();
		}
		
		public virtual void  AdjustBuffSize()
		{
			// When writing has reached the end of the buffer and the token started past slot 2048,
			// it wraps to slot 0 and may write up to tokenBegin; otherwise ExpandBuff grows the
			// buffer. When the free space wrapped earlier, the gap before tokenBegin is either
			// reused or the buffer is expanded.
			if (available == bufsize)
			{
                if (tokenBegin > 2048)
                {
                    bufpos = 0;
                    available = tokenBegin;
                }
                else
                    ExpandBuff(false);
			}
			else
				if (available > tokenBegin)
					available = bufsize;
				else
					if ((tokenBegin - available) < 2048)
						ExpandBuff(true);
					else
						available = tokenBegin;
		}
		
		/// <summary>
		/// Advances column first, then applies a pending newline; a CR followed by LF counts as one
		/// line because the LF only rearms the LF flag.
		/// </summary>
		public virtual void  UpdateLineColumn(char c)
		{
			column++;

			if (prevCharIsLF)
			{
				prevCharIsLF = false;
				// Sets column to 1 and adds that 1 to line.
				line += (column = 1);
			}
			else
				if (prevCharIsCR)
				{
					prevCharIsCR = false;
					
					if (c == '\n')
						prevCharIsLF = true;
					else
						line += (column = 1);
				}
			
			switch (c)
			{
				
				case '\r': 
					prevCharIsCR = true;
					break;
					
				case '\n':
					prevCharIsLF = true;
					break;
					
				case (char) 9 /*'\t'*/: 
					column--; 
					// Moves to the next tab stop at a multiple of 8: a tab arriving at column 3
					// becomes 4, drops back to 3, then 3 + (8 - 3) gives 8.
					column += (8 - (column & 7));
					break;
			}
			
			// bufpos must already point at the slot that holds c, so that each character keeps its
			// own position.
			bufline[bufpos] = line;
			bufcolumn[bufpos] = column;
		}
		
		/// <deprecated>
		/// </deprecated>
		[System.Obsolete]
		public virtual int getColumn()
		{
			return bufcolumn[bufpos];
		}
		/// <deprecated>
		/// </deprecated>
		[System.Obsolete]
		public virtual int getLine()
		{
			return bufline[bufpos];
		}
		/// <summary>
		/// End positions read the slot at bufpos and begin positions read the slot at tokenBegin.
		/// </summary>
		public virtual int getEndColumn()
		{
			return bufcolumn[bufpos];
		}

        public virtual int getEndLine()
        {
            return bufline[bufpos];
        }
        public virtual int getBeginColumn()
        {
        	return bufcolumn[tokenBegin];
        }
        public virtual int getBeginLine()
        {
        	return bufline[tokenBegin];
        }
        /// <summary>
        /// Moves back with wraparound and counts the characters for replay; with bufsize 4096,
        /// bufpos 1 and amount 3, bufpos becomes 4094.
        /// </summary>
        public virtual void backup(int amount)
        {
        	inBuf += amount;
        	if ((bufpos -= amount) < 0)
        		bufpos += bufsize;
        }

        public JavaCharStream(global::java.io.Reader dstream, int startline, int startcolumn, int buffersize)
        {
        	
        	inputStream = dstream;
        	line = startline;
        	// Stored one less because UpdateLineColumn increments column before recording it.
        	column = startcolumn - 1;
        	
        	available = bufsize = buffersize;
        	buffer = new char[buffersize];
        	bufline = new int[buffersize];
        	bufcolumn = new int[buffersize];
        	nextCharBuf = new char[4096];
        }
        public JavaCharStream(global::java.io.Reader dstream, int startline, int startcolumn)
        	: this(dstream, startline, startcolumn, 4096)
        {
        }
        public JavaCharStream(global::java.io.Reader dstream)
			: this(dstream, 1, 1, 4096)
        {
        }

        public virtual void  ReInit(global::java.io.Reader dstream, int startline, int startcolumn, int buffersize)
		{
			inputStream = dstream;
			line = startline;
			column = startcolumn - 1;
			
			// Arrays are kept when the size matches and are reallocated after Done has set buffer
			// to null.
			if (buffer == null || buffersize != buffer.Length)
			{
				available = bufsize = buffersize;
				buffer = new char[buffersize];
				bufline = new int[buffersize];
				bufcolumn = new int[buffersize];
				nextCharBuf = new char[4096];
			}
			
			prevCharIsLF = prevCharIsCR = false;
			tokenBegin = inBuf = maxNextCharInd = 0;
			nextCharInd = bufpos = - 1;
		}

        public virtual void ReInit(global::java.io.Reader dstream, int startline, int startcolumn)
        {
            ReInit(dstream, startline, startcolumn, 4096);
        }
        public virtual void ReInit(global::java.io.Reader dstream)
        {
            ReInit(dstream, 1, 1, 4096);
        }

        public JavaCharStream(global::java.io.InputStream dstream, int startline, int startcolumn, int buffersize)
            : this(new global::java.io.InputStreamReader(dstream), startline, startcolumn, 4096)
        {
        }
        public JavaCharStream(global::java.io.InputStream dstream, int startline, int startcolumn)
            : this(dstream, startline, startcolumn, 4096)
		{
		}
        public JavaCharStream(global::java.io.InputStream dstream)
            : this(dstream, 1, 1, 4096)
        {
        }

        public virtual void ReInit(global::java.io.InputStream dstream, int startline, int startcolumn, int buffersize)
        {
			ReInit(new global::java.io.InputStreamReader(dstream), startline, startcolumn, 4096);
		}

        public virtual void ReInit(global::java.io.InputStream dstream, int startline, int startcolumn)
        {
            ReInit(dstream, startline, startcolumn, 4096);
        }
        public virtual void ReInit(global::java.io.InputStream dstream)
        {
            ReInit(dstream, 1, 1, 4096);
        }
        public virtual string GetImage()
        {
			// A token can wrap around the buffer: with bufsize 10, tokenBegin 8 and bufpos 1, the
			// image is slots 8 and 9 followed by slots 0 and 1.
			if (bufpos >= tokenBegin)
                return new System.String(buffer, tokenBegin, bufpos - tokenBegin + 1);
            else
                return new System.String(buffer, tokenBegin, bufsize - tokenBegin)
                    + new System.String(buffer, 0, bufpos + 1);
		}
		
		public virtual char[] GetSuffix(int len)
		{
			char[] ret = new char[len];
			// Returns the last len characters ending at bufpos: with bufsize 10, bufpos 1 and len
			// 4, slots 8 and 9 are copied first, then slots 0 and 1.
			if ((bufpos + 1) >= len)
				System.Array.Copy(buffer, bufpos - len + 1, ret, 0, len);
			else
			{
				System.Array.Copy(buffer, bufsize - (len - bufpos - 1), ret, 0, len - bufpos - 1);
				System.Array.Copy(buffer, 0, ret, len - bufpos - 1, bufpos + 1);
			}
			
			return ret;
		}
		
		/// <summary>
		/// Releases all buffers; only a ReInit call makes the stream usable again.
		/// </summary>
		public virtual void  Done()
		{
			nextCharBuf = null;
			buffer = null;
			bufline = null;
			bufcolumn = null;
		}
		
		/// <summary>Method to adjust line and column numbers for the start of a token.<BR></summary>
		public virtual void  adjustBeginLineColumn(int newLine, int newCol)
		{
			// Renumbers the current token, plus any backed-up characters, to start at newLine and
			// newCol, walking slots modulo bufsize.
			int start = tokenBegin;
			int len;
			
			if (bufpos >= tokenBegin)
				len = bufpos - tokenBegin + inBuf + 1;
			else
				len = bufsize - tokenBegin + bufpos + 1 + inBuf;
			
			int i = 0, j = 0, k = 0;
			int nextColDiff = 0, columnDiff = 0;
			
			// While neighbouring slots share a line, each gets newLine and a column that keeps its
			// spacing, so columns 10 and 11 become newCol and newCol + 1.
			while (i < len && bufline[j = start % bufsize] == bufline[k = ++start % bufsize])
			{
				bufline[j] = newLine;
				nextColDiff = columnDiff + bufcolumn[k] - bufcolumn[j];
				bufcolumn[j] = newCol + columnDiff;
				columnDiff = nextColDiff;
				i++;
			}
			
			// After the first line change, line numbers rise by one at every further change, and
			// those columns are left as they were.
			if (i < len)
			{
				bufline[j] = newLine++;
				bufcolumn[j] = newCol + columnDiff;
				
				while (i++ < len)
				{
					if (bufline[j = start % bufsize] != bufline[++start % bufsize])
						bufline[j] = newLine++;
					else
						bufline[j] = newLine;
				}
			}
			
			// The stream's current position becomes that of the last slot visited.
			line = bufline[j];
			column = bufcolumn[j];
		}
		
	}
}
