using System;
using java.util;
using java.io;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using StringBuffer = java.lang.StringBuffer;


//======================================================================
//
// Utility methods for web pages writing.
//.
//   What :
//     This class contains utility methods used for writing web pages or
//     parts of web pages (elements). Actually, it is a HTML writer that
//     is provided with specific services facilitating the writing of
//     "standard" web pages.
//
//     The writing is made into two different buffers: header buffer and
//     body buffer. The first one is for elements that will be written
//     into <HEAD>, the second one is for elements that will be written
//     into <BODY>.
//
//     IO exceptions can be raised (see CATHTMLWriter).
//
//     Methods:
//      (_ newline: must be called at the end of a line).
//      _ write: writes the given buffer.
//      _ writeIndent: writes indent characters.
//      _ addIndent: increments the indent (used for such elements as :
//         TABLES : in this case, the first indent is the indent in the
//         web page, and the second indentation is for the rows and
//         element in it).
//      _ removeIndent: decrements the indentation.
//
//----------------------------------------------------------------------

namespace com.quavanex.catjdialog.catjdghtml.impl {
/// <summary>
/// Collects head, scripts and body content in separate buffers and assembles them only in
/// renderHTMLDocument. Because of this, calls may arrive in any order before rendering.
/// </summary>
public class CATDocWriterImpl : CATHTMLDocumentWriter, CATHTMLRootDef {
    //------------------------------------------------------------------
    //                               TRACE
    //------------------------------------------------------------------

    [JavaFlags(12)]public static CATTrace _trace = new CATTrace("CATJDialog.CATHTMLDocumentWriter");

    //------------------------------------------------------------------
    //                            CONSTANTS
    //------------------------------------------------------------------

    // The kind of document we want to produce
    //
    public const int FULLPAGE_MODE = 0 ;
    public const int ELEMENT_MODE  = 1 ;
    //
    // The method attribute of the generated form
    //
    public static int POST_METHOD = 0 ;
    public static int GET_METHOD  = 1 ;

    //------------------------------------------------------------------
    //                            MEMBERS
    //------------------------------------------------------------------
    // The kind of document we want to produce:
    // a full page / and HTML element
    private int _mode = FULLPAGE_MODE ;

    // The language and country
    private CATBrowserProperties _browser ;

    // The session to get access to the environment when needed
    private CATSession _session;

    // Hashtable that contains at the key the BODY event and as
    // the value an instance of a Vector containing the Javascript
    // handler... in the order of the callbacks
    //  key1 -> (handler1, handler2, ...)
    //  key2 -> (handler1, handler2, ...)
    //
    private Hashtable _bodyEvent2Handlers ;

    // Hashtable that contains the hidden input added to the form
    //
    private Hashtable _hiddenInputs ;

    // Hashtable that contains the hidden input added to a previous
    // version of the form (before reload !)
    //
    private Hashtable _existingInputs ;

    // Buffers internal to this implementation
    //
    private StringBuffer _bodyBuffer ;
    private StringBuffer _headerBuffer ;
    private StringBuffer _scriptsBuffer ;

    // A list of already included Javascript
    //
    private Vector _scriptsList ;

    // For style sheet, scripts, pictures, etc.
    //
    private string _resourcePathConcat ;

    // And here is what we expose,
    // it is VERY important to set _resourceURI,
    //
    [JavaFlags(4)]public string _resourceURI ;

    // Identation handling
    //
    private int  _indent    = 0 ;
    private bool _newline   = true ;

    // Automatic page reloading
    //
    private int _resizeBehavior = 0 ;

    private Vector _bodyArguments = new Vector() ;


    //------------------------------------------------------------------
    //                               BODY
    //------------------------------------------------------------------
    // This class provides the basic implementation of CATHTMLDocumentWriter

    // Builds an instance that will be for output only
    //
    public CATDocWriterImpl(CATSession iSession, CATBrowserProperties iBrowser, int iMode) : base()
    {
        _session  = iSession ;
        // Resources are resolved against CATDialogResourceURI, which defaults to "/file/". The
        // iframe and spacer image URLs depend on this value.
        _resourceURI = _session.getEnv() != null ? _session.getEnv().getValue("CATDialogResourceURI", "/file/") : "/file/";
        _browser  = iBrowser ;
        _mode = iMode ;

        // Final set-ups
        //
        CATEnvironment catEnvironment = _session.getEnv();
        // With no environment, _resourcePathConcat stays null, and script lookups are cached under
        // a key ending in "@null".
        if (catEnvironment != null)
            _resourcePathConcat = catEnvironment.getValue("CATInstallPath", null);
        _headerBuffer = new StringBuffer();
        _bodyBuffer   = new StringBuffer();
        _scriptsBuffer= new StringBuffer();
        _resizeBehavior = 0 ;
    }

    private int  _type = 0;
    private bool _isUploadForm = false ;

    /** @roseuid 4367DBEE0345 */
    public virtual void setUploadForm(bool iUploadForm)
    {
        _isUploadForm = iUploadForm ;
    }

    public override void addIndent()
    {
    	++ _indent ;
    }

    public override void removeIndent()
    {
    	-- _indent ;
    }
    public override int getIndent() {
    	return _indent ;
    }

    [JavaFlags(4)]public virtual void writeIndent() {
    	int count = _indent ;
    	for ( int i = 0 ; i<count ; ++i ) {
    		_bodyBuffer.append(' ');
        }
    }

    // Does not take into account IOException.
    //
    public override void newline()
    {
        // Check pre-conditions
        //
        if (_newline) {
            return ;
        }
        writeInBody("\n") ;
        _newline = true ;
    }

    public override void writeInHeader(string str)
    {
        _headerBuffer.append(str);
    }

    public override void writeInBody(string str)
    {
        // Check pre-conditions
        //
        if (_newline) {
            writeIndent();
            _newline = false;
        }
        _bodyBuffer.append(str);
    }

    /** @roseuid 466AA04F0029 */
    public override void writeScript(string scriptName, string scriptBody)
    {
        // Already included
        //
        if (_scriptsList == null)
            _scriptsList = new Vector(1);
        // Script names are shared between inline scripts and included files. A name that is
        // already present is silently skipped, whatever the body is.
        if (_scriptsList.contains(scriptName))
            return ;

        _scriptsList.addElement(scriptName);
        // A null body only reserves the name, so a later script with the same name is suppressed.
        if (scriptBody == null)
            return ;

        // Not an already included script, but an inline script
        // without name
        //
        _scriptsBuffer.append(scriptBody);
    }

    /** @roseuid 466AA05001A6 */
    public override bool isScriptWritten(string scriptName)
    {
        return _scriptsList != null && _scriptsList.contains(scriptName);
    }

    public override bool includeScript(string scriptName)
    {
        _trace.println("CATHTMLDocumentWriter.includeScript("+scriptName+")");

        // Already included
        //
        if (isScriptWritten(scriptName)) {
            _trace.println("\t... already included");
            return true;
        }
        if (_scriptsList == null)
            _scriptsList = new Vector(1);
        // The name is recorded before the lookup, so a script that is not found is not searched
        // for again by this writer, and later calls return true.
        _scriptsList.addElement(scriptName);

        // Locate the script file
        //
        string scriptPath = findScript(scriptName);
        if (scriptPath == null) {
            _trace.println("\t... not found");
            return false;
        }
        _trace.println("\t... found at: "+scriptPath);
        string scriptTag = "<script language=Javascript src='"
            + CATFileServletNoCache.getURI(_session, scriptPath.Replace('\\', '/'))
            + "'></script>\n";
        _scriptsBuffer.append(scriptTag);
        return true;
    }

    /// <summary>
    /// FILENOTFOUND is compared by reference and serves as the negative cache marker. A cached path
    /// string that happens to be equal to it is never confused with it.
    /// </summary>
    private static string FILENOTFOUND = new string('?', 1);
    private static Hashtable scriptFilesCache = new Hashtable();

    private string findScript(string scriptFileName) {
        // Build the relative path if any
        //
        string relativePath = "resources"+File.separator+"jscript"+File.separator;

        // Split the file about the '.'
        //
        int lastDotIndex = scriptFileName.LastIndexOf('.');
        string scriptFileBase = lastDotIndex >=0 ? scriptFileName.Substring(0, lastDotIndex) : scriptFileName;
        string scriptFileSuffix = lastDotIndex >=0 ? scriptFileName.Substring(lastDotIndex) : "";

        // Try to locate the file
        //
        String key = scriptFileBase+scriptFileSuffix+"@"+_resourcePathConcat;
        String absPath = (String) scriptFilesCache.get(key);
        if (absPath != null && Object.ReferenceEquals(absPath, FILENOTFOUND))
            return null;
        if (absPath != null)
            return absPath;
        File f = CATUtilities.searchFile(
            _resourcePathConcat, relativePath+scriptFileBase+scriptFileSuffix
        );
        if (f != null) {
            scriptFilesCache.put(key, relativePath+scriptFileBase+scriptFileSuffix);
            return relativePath+scriptFileBase+scriptFileSuffix;
        }
        scriptFilesCache.put(key, FILENOTFOUND);
        return null;
    }

    public override void setReloadOnResize() {
        setReloadOnResize(3);
    }

    /// <summary>
    /// Policies are combined with OR and can only be added. Only deleteContent resets them to 0.
    /// The no-argument overload adds 3.
    /// </summary>
    public override void setReloadOnResize(int iPolicy) {
        _resizeBehavior |= iPolicy;
    }

    /** @roseuid 466AA0500256 */
    public override void addHiddenInput(String name, String value)
    {
        if (value == null)
            value = "";

        // When the form is kept across a reload, an input that was already present is never
        // overwritten. A differing value only prints a warning, and the old value wins.
        if (_existingInputs != null) {
            String oldValue = (String) _existingInputs.get(name);
            if (oldValue != null) {
                if (!oldValue.Equals(value))
                    java.lang.System.@out.println(
                        "CATHTMLDocumentWriter Warning: trying to write hidden" +
                        " input '"+name+"' with value '"+value+"'. This input has already been" +
                        " added with value '"+oldValue+"'."
                    );
                return ;
            }
        }
        _trace.println("CATHTMLDocumentWriter.addHiddenInput("+name+", "+value+")");

        if (_hiddenInputs == null)
            _hiddenInputs = new Hashtable();

        // Let's register
        //
        _hiddenInputs.put(name, value);

        // New inputs are also recorded in the existing set, so later duplicates of them are
        // detected the same way.
        if (_existingInputs != null)
            _existingInputs.put(name, value);
    }

    /** @roseuid 466AA0500312 */
    public override void addBodyEventHandler(string @event, string handlerCode, bool iExecuteFirst)
    {
        _trace.println(
            "CATHTMLDocumentWriter.addBodyEventHandler("+@event+", "+handlerCode+")"
        );

        // Handlers are normalized to end with ';' before the duplicate check, so "f()" and "f();"
        // count as the same handler.
        handlerCode = handlerCode.Trim();
        if (!handlerCode.EndsWith(";"))
            handlerCode += ';';

        // Let's initialize a hashtable if needed
        //
        if (_bodyEvent2Handlers == null)
            _bodyEvent2Handlers = new Hashtable();

        // Callbacks can be registered to specific events
        //
        Vector callbacks = (Vector) _bodyEvent2Handlers.get(@event);
        if (callbacks == null) {
            callbacks = new Vector(1);
        }

        // Check against dupplicates
        //
        if (callbacks.contains(handlerCode)) {
            _trace.println("\t... handler already added");
            return ;
        }

        // iExecuteFirst puts the handler ahead of all earlier ones. The last caller that passes it
        // runs first.
        if (iExecuteFirst)
            callbacks.insertElementAt(handlerCode, 0);
        else
            callbacks.addElement(handlerCode);
        _bodyEvent2Handlers.put(@event, callbacks);
        _trace.println("\t... handler has been added");
    }

    public virtual void addBodyArgument(string arg, string val) {
        _trace.println("CATHTMLDocumentWriter.addBodyArgument("+arg+", "+val+")");

        // Arguments are stored as a flat name/value pair list, which is read back two entries at a
        // time in renderHTMLDocument.
        _bodyArguments.addElement(arg);
        _bodyArguments.addElement(val);
    }

    public virtual void newElement(String iElementName, String iFormName) {
        // Previous form kept
        if (_formName!=null && _formName.Equals(iFormName)) {
            if (_existingInputs==null)
                _existingInputs = _hiddenInputs;
        }
        // New form
        else {
            _existingInputs = null;
        }
        _bodyEvent2Handlers = null;
        _hiddenInputs       = null;
        _bodyBuffer         = new StringBuffer();
        _scriptsBuffer      = new StringBuffer();
        setFormName(iFormName);
        _elementName = iElementName;
    }

    public virtual void deleteContent() {
        // This hashtable contains the script handler code for every event
        // EVENT1 -> CODE1;CODE2
        // EVENT2 -> CODE3;
        //
        _bodyEvent2Handlers = null;
        // This is where the body contents goes
        //
        _bodyBuffer = new StringBuffer();
        //
        // This is were the scripts go
        //
        _scriptsBuffer = new StringBuffer();
        // The list of already written scripts
        //
        _scriptsList = null ;

        // Set default auto reload
        _resizeBehavior = 0 ;
    }

    public override void write(char [] buffer, int start, int len)
    {
        if (_newline) {
            writeIndent();
            _newline = false;
        }
        _bodyBuffer.append(buffer, start, len);
    }

    public virtual int getResizeBehavior() {
        return _resizeBehavior ;
    }

    //------------------------------------------------------------------
    //                     Method renderHTMLDocument
    //------------------------------------------------------------------
    /**
     * @roseuid 45A810FE027C
     *
     * Creates and writes the HTML document.
     */
    [JavaThrownExceptions("1;java/io/IOException;")]
    private static void writeBufferIntoWriter(Writer writer, StringBuffer buffer) {
        writer.write(buffer.ToString());
    }

    [JavaThrownExceptions("1;java/io/IOException;")]
    public virtual void renderHTMLDocument(Writer writer, String iFormAction) {
        renderHTMLDocument(writer, iFormAction, 0, 0);
    }

    [JavaThrownExceptions("1;java/io/IOException;")]
    public virtual void renderHTMLDocument(Writer writer, String iFormAction, int iMinWidth, int iMinHeight)
    {
        _trace.println("CATHTMLDocumentWriter.renderHTMLDocument()");

        // Initializations
        //
        // Are we supposed to generate a full page (<body></body>)?
        //
        bool FULLPAGE = (getType()!=ELEMENT && _mode==FULLPAGE_MODE);
        //
        // Are we supposed to generate a FORM (<form></form>)?
        //
        bool isForm = (getType()!=ELEMENT && iFormAction!=null);

        // Hmmm... just in case
        //
        if (_elementName==null)
            _elementName=_formName;

        // Shall we be reloaded ?
        //
        if (_resizeBehavior != 0) {
            _trace.println("\t... reload on resize asked");
            // Same javascript methods in ELEMENT MODE and FULL PAGE MODE :
            // we need to call them only if FULL PAGE MODE otherwise we would have
            // duplicate events listeners
            if (_mode==FULLPAGE_MODE)
                addBodyEventHandler("onResize",
                                    "reloadOnResize('"+getFormName()
                                    +"',"
                                    +_resizeBehavior+");");
        }

        // Write the document
        //
        if (_mode==FULLPAGE_MODE) {
            writer.write("<html>\n");
            writer.write("<head>\n");
            writer.write("<META http-equiv=Content-Type content=\"text/html; charset=utf-8\">\n");
            writeBufferIntoWriter(writer, _headerBuffer);
            writer.write("\n");
            writer.write("</head>\n");
        }

        // This script must be included *BEFORE* all the previous ones
        //
        if (_isUploadForm)
            writer.write(
                "<script language=Javascript>\n"+
                "JDG_UPLOAD_URI='"+CATServletManager.getURI(_session, "upload2")+"';\n"+
                "</script>\n"
            );

        writeBufferIntoWriter(writer, _scriptsBuffer);
        writer.write("\n");

        // Dump collected handlers (no matter of what mode we're in)
        //
        if (_bodyEvent2Handlers != null && _bodyEvent2Handlers.size()>0) {
            writer.write("<script language=Javascript>");

            // Dump them
            Enumeration enumerator = _bodyEvent2Handlers.keys();
            while (enumerator.hasMoreElements()) {
                String @event = (String) enumerator.nextElement();
                Vector handlers = (Vector) _bodyEvent2Handlers.get(@event);

                _trace.println("\t... there are some BODY event listeners");
                // Each event becomes a function named event+element name, for example
                // "onLoadmyForm". This keeps handlers of several elements on one page distinct.
                String functionName = @event+_elementName;
                writer.write("\nfunction "+functionName+"() {\n");
                for (int i=0 ; i<handlers.size() ; ++i) {
                    writer.write((String) handlers.elementAt(i));
                    writer.write("\n");
                }
                writer.write("}\n");
                // A full page wires these functions through body attributes below, so no listener
                // is registered here.
                if (FULLPAGE)
                    continue ;

                // IE ignore this call
                //
                if (@event.Equals("onLoad") && _mode!=ELEMENT_MODE)
                    continue ;

                // NS 4.x ignore this call
                // IE use this call
                //
                writer.write("Jdg_addEventHandler(window, '");
                // Drops the "on" prefix, so "onResize" is registered as "resize".
                writer.write(StringImpl.toLowerCase(@event.Substring(2)));
                writer.write("', ");
                writer.write(functionName);
                writer.write(");\n");
            }
            writer.write("</script>\n");
        }

        //------------
        // Dump body
        //------------
        //
        if (getType() != ELEMENT) {
            // By putting a body tag only when we are in FULL PAGE MODE, one
            // can embed any HTML element (not only a complete document) into
            // a web page
            //
            if (FULLPAGE) {
                writer.write("<body");
                if (getBodyClass() != null)
                    writer.write(" class="+getBodyClass());
                else
                    writer.write(" class=JdgDefBody");

                // Add body arguments
                //
                for (int i=0 ; i<_bodyArguments.size() ; i+=2) {
                    String arg = (string) _bodyArguments.elementAt(i);
                    string val = (string) _bodyArguments.elementAt(i+1);
                    writer.write(" "+arg+"='"+val+"'");
                }

                // Add body event handlers (the handlers are defined in the body tag)
                //
                if (_bodyEvent2Handlers != null) {
                    // Dump them
                    Enumeration enumerator  = _bodyEvent2Handlers.keys();
                    while (enumerator.hasMoreElements()) {
                        String @event = (String) enumerator.nextElement();
                        String functionName = @event+_elementName;
                        writer.write(" "+@event+"='"+functionName+"();'");
                    }
                }

                // Finish the BODY line
                writer.write(">\n");
            }

            // Add a frame around the elements
            //
            writer.write("<table");
            if (!FULLPAGE)
               writer.write(" class=JdgDefBody");

            writer.write(" border=0 cellspacing=0 cellpadding=0 width='100%' height='100%'><tr><td align=left valign=top width='100%'>");

            // The IFRAME is used to trigger refreshs in cascade.
            // We only write this IFRAME once: in the full page or in the first element
            if (!  _iframewritten) {
                writer.write (
                    "<iframe name='jdgframe' id='jdgframe' border=0 frameborder=0 width=0 height=0 src='"
                    + _resourceURI+"resources/graphic/blank.gif"
                    + "'></iframe>"
                );
                _iframewritten = true;
            }

            // Min width:
            // If some HTML element is resized as a result of someone pressing
            // refresh, then enforce a minimum width
            //
            if (iMinWidth>0) {
                writer.write("<TABLE border=0 cellpadding=0 cellspacing=0 height=0 width=");
                writer.write(iMinWidth.ToString());
                writer.write("></TABLE>");
            }
            // Min height:
            // If some HTML element is resized as a result of someone pressing
            // refresh, then enforce a minimum height
            //
            if (iMinHeight>0) {
                writer.write("<img border=0 vspace=0 hspace=0 align=left src='");
                writer.write(_resourceURI+"resources/graphic/blank.gif");
                writer.write("'");

                // The image width depends on the browser type so that the
                // image does not fall on the left pane
                if (_browser.getType()==5)
                    writer.write(" width=1");
                else
                    writer.write(" width=0");

                writer.write(" height=");
                writer.write(iMinHeight.ToString());
                writer.write(">");
            }

            // Add some FORM tag
            string method;
            if (isForm) {
                method = "POST";
                // Any value other than POST_METHOD produces GET.
                if (getFormMethod() != POST_METHOD)
                    method = "GET";
                // onSubmit returns false, so the browser never submits the form natively.
                writer.write("<form name='"+getFormName()+"' method=\""+method+"\" onSubmit='return false;'");

                // Form action
                writer.write(" action='");
                writer.write(iFormAction);
                writer.write("'");

                if (_browser.getType()==5)
                   writer.write(" style='height:100%'");

                writer.write(">\n");
            }

            // Add hidden inputs, if any
            //
            if (_hiddenInputs != null) {
                // Write them as hiddent HTML inputs
                Enumeration enumerator  = _hiddenInputs.keys();
                while (enumerator.hasMoreElements()) {
                    String key = (String) enumerator.nextElement();
                    String value = (String) _hiddenInputs.get(key);
                    writer.write(
                        "<input Name='"+key+"' Type=Hidden Value='"+value+"'>\n"
                    );
                }
            }
        }
        //
        if (getType()==ELEMENT && _bodyEvent2Handlers != null && _bodyEvent2Handlers.get("onLoad")!=null) {
            writer.write("<script language=Javascript>\n");
            String functionName = "onLoad"+_elementName;
            writer.write(functionName+"();\n");
            writer.write("</script>\n");
        }


        writeBufferIntoWriter(writer, _bodyBuffer);
        writer.write("\n");

        // Close forms, tables and body
        //
        if (getType() != ELEMENT) {
            // Closing tags mirror the opening conditions above, so a form is closed only if it was
            // opened and body only on a full page.
            if (isForm) {
                writer.write("</form>\n");
            }
            writer.write("</td></tr></table>\n");

            if ( FULLPAGE ) {
                writer.write("</body>\n");
            }
        }

        if ( _mode == FULLPAGE_MODE ) {
            writer.write("</html>\n");
        }
    }
    //------------------------------------------------------------------
    //                            Form Name
    //------------------------------------------------------------------


    public virtual void setFormName(string iFormName) {
        _formName = iFormName;
    }
    public override string getFormName() {
        return _formName ;
    }

    //------------------------------------------------------------------
    //                            Inputs type
    //------------------------------------------------------------------

    public virtual void setFormMethod(int iMethod) {
        _method = iMethod ;
    }
    public virtual int getFormMethod() {
        return _method ;
    }

    //------------------------------------------------------------------
    //                            Document type
    //------------------------------------------------------------------

    public virtual void setType(int type) {
        _type = type ;
    }
    public virtual int getType() {
        return _type ;
    }

    //------------------------------------------------------------------
    //                            Body Class
    //------------------------------------------------------------------

    public virtual void setBodyClass(string bodyClass) {
        _bodyClass = bodyClass ;
    }
    public virtual string getBodyClass() {
        return _bodyClass ;
    }

    // The following are FormName, ElementName and BodyClass
    //
    private string _formName  = null;
    private string _elementName  = null;
    private string _bodyClass = null;

    // The method for the form (by default POST_METHOD, or use
    // setFormMethod to change it to GET_METHOD)
    //
    private int     _method = POST_METHOD ;
    private bool    _iframewritten = false;
}

}
