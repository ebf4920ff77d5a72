/*
 * Turns one translation request message into entries on a response object. The constructor parses
 * the XML message, resolves its id to a UID and looks up the upper-cased file extension in the
 * supported-formats table. From the request's native, direct-load, viewer-type and definition-type
 * settings it then picks a lower-case conversion format and an assembly flag, and builds the
 * ENOVTranslationRequest. getResponse must be called after construction. It dispatches on the
 * definition type: direct-loadable inputs are answered in place, while the other paths push the
 * request onto the shared stack and wait on its monitor. Any returned bytes are then sorted by
 * their leading characters into data files, error codes or per-sheet files, all written into the
 * same response object.
 */
using System;
using System.Globalization;
using com.ms.vjsharp.lang;
using java.io;
using java.util;

using com.quavanex.enovtranslationservices.exceptions;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.comp;
using com.quavanex.enovtranslationservices.utils;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;

namespace com.quavanex.enovtranslationservices
{

public class ENOVDTUResponseManager
{
    /// <summary>
    /// Result kinds returned by getDTUResponseType: NO_RESPONSE for an empty byte array,
    /// DEFAULT_RESPONSE for null results, DEFAULT_CASE for bytes with no recognised prefix.
    /// </summary>
    private const int NO_RESPONSE      = -2;
    private const int DEFAULT_RESPONSE = -1;
    private const int DEFAULT_CASE     = 0;
    private const int XML_RESPONSE     = 1;
    private const int HUFFMAN_RESPONSE = 2;

    /// <summary>
    /// Codes returned by TSParser.getDefinitionType(); they choose the conversion format in the
    /// constructor and the handler in getResponse.
    /// </summary>
    private const int DATA_PATH   = 1;
    private const int DATA_STREAM = 2;
    private const int DATA_DMU    = 3;
    private const int DATA_URL    = 4;

    /// <summary>
    /// Viewer type that selects the 3D or assembly format; any other viewer type on a non-native,
    /// non-direct request gets the 2D format.
    /// </summary>
    private const int VIEWER_TYPE_3D = 3;

    public ENOVDTUResponseManager(
        String XMLMessage,
        ENOVTranslationServerResponse msg,
        ENOVTranslationParser         XMLRequest,
        CATSession                    session,
        ENOVTranslationStack            stack)
    {
        // Messages of 1024 characters or more are never traced, even at trace level 1.
        if(_trace.isTracing(1) &&
            XMLMessage != null &&
            XMLMessage.Length < 1024)
                    _trace.traceText("XMLMessage = " + XMLMessage);

        // A null session throws before any field is set.
        if(session == null)
        {
            throw new ResponseException("Null session", 
                                        ResponseException.NULL_SESSION);
        }
        
        this.stack  = stack;
        message     = msg;

        if(message == null)
            message = new ENOVTranslationServerResponse();
        
        curSession  = session;

        TSParser    = new ENOVTranslationServicesParser();
        TSParser.parse(XMLMessage);

        // Only the presence of the "ODTName" property matters, not its value; isODT later makes
        // managePath answer with a fixed ODT file.
        if(curSession.getProperty("ODTName") != null)   
            isODT = true;

        // An id that does not convert to a UID aborts construction with ERROR_NO_TESSELLATION_UID.
        puid = PortalUIDServices.convertToUID(TSParser.getId());
        
        if(puid == null) 
            throw new ResponseException(ENOVTranslationServerResponse.ERROR_NO_TESSELLATION_UID, 
                                        ResponseException.NULL_UID);
        
        // The upper-cased extension is the key into the formats table; an extension "cgr" is
        // looked up as "CGR".
        String upperType = TSParser.getExtension().ToUpper(CultureInfo.CurrentCulture);
        
        isDirectLoadable = false;
        SupportedFormat XMLVFS = null;
                
        // Errors reading the formats file are printed but not rethrown, so construction continues
        // with a default format built from the extension. FileNotFoundException is a subclass of
        // IOException and must be caught first.
        try
        {
            SupportedFilesParser sfp = new SupportedFilesParser(curSession);
            Hashtable formats = sfp.getFormats();
            
            if(formats != null)
            {
                // On a hit, isDirectLoadable and isAssembly come from the table entry; on a miss
                // isDirectLoadable stays false.
                XMLVFS = (SupportedFormat)formats.get(upperType);
                
                if(XMLVFS != null)
                {
                    System.Console.Out.WriteLine("Format found.");
                    isDirectLoadable = XMLVFS.isDirect();
                    isAssembly = XMLVFS.isAssembly();
                }
            }
        }
        catch(FileNotFoundException e)
        {
            e.printStackTrace();
        }
        catch(IOException e)
        {
            System.Console.Out.WriteLine("I/O Error when trying to read the ViewerFormatSupport.xml file");
            e.printStackTrace();
        }
        
        if(XMLVFS == null)
            XMLVFS = new SupportedFormat(upperType);
        
        // Native or direct-loadable requests keep the file's own format, lower-cased; a 3D viewer
        // picks the assembly or the 3D format; every other case picks the 2D format and clears
        // isAssembly.
        if(XMLRequest.isNative() || isDirectLoadable)
        {
            conversionType = XMLVFS.getExtension().ToLower(CultureInfo.CurrentCulture);
            isAssembly = XMLVFS.isAssembly();
        }
        else if(XMLRequest.getViewerType() == VIEWER_TYPE_3D) 
        {
            // DATA_URL and unknown definition types match no case, so conversionType stays null
            // and isAssembly keeps its value from the format lookup.
            switch(TSParser.getDefinitionType()) 
            {
                case DATA_PATH:    
                case DATA_STREAM:
                    
                    isAssembly = XMLVFS.isAssembly();
                    
                    if(isAssembly)
                        conversionType = XMLRequest.getChosenASMFormat().ToLower(CultureInfo.CurrentCulture);
                    else
                        conversionType = XMLRequest.getChosen3DFormat().ToLower(CultureInfo.CurrentCulture);
                    
                    break;
                    
                case DATA_DMU:
                    // The process name is compared after lower-casing: "utility" selects the
                    // single-part 3D format, "builder" the assembly format. A null or any other
                    // process leaves conversionType null.
                    if(TSParser.getProcess() != null && "utility".Equals(TSParser.getProcess().ToLower(CultureInfo.CurrentCulture)) )
                    {
                        conversionType = XMLRequest.getChosen3DFormat().ToLower(CultureInfo.CurrentCulture);
                        isAssembly = false;
                    }
                    else if(TSParser.getProcess() != null && "builder".Equals(TSParser.getProcess().ToLower(CultureInfo.CurrentCulture)) )
                    {
                        conversionType = XMLRequest.getChosenASMFormat().ToLower(CultureInfo.CurrentCulture);
                        isAssembly = true;
                    }
                    break;
            }
        }
        else 
        {
            conversionType = XMLRequest.getChosen2DFormat().ToLower(CultureInfo.CurrentCulture);
            isAssembly = false;
        }
        

        // This request object is what gets queued on the stack and waited on, and it later holds
        // the results or the exception.
        request = new ENOVTranslationRequest(TSParser, 
                                             conversionType, 
                                             curSession,
                                             XMLVFS);
        
        // The matrix is forwarded only when it is neither null nor empty.
        if(TSParser.getMatrix() != null && !"".Equals(TSParser.getMatrix()))
            message.addMatrix(TSParser.getMatrix());
        
        System.Console.Out.WriteLine("isDirectLoadable = " + (isDirectLoadable ? "true" : "false"));
        System.Console.Out.WriteLine("upperType = " + upperType);
        System.Console.Out.WriteLine("conversionType = " + conversionType);
        System.Console.Out.WriteLine("isAssembly = " + (isAssembly ? "true" : "false"));
    }

        
    /// <summary>
    /// Fills the response object for this request. An exception stored on the request by the worker
    /// is rethrown from here, and an unknown definition type throws ResponseException.
    /// </summary>
    public virtual void getResponse()
    {
        if(TSParser == null)
            manageStream();
        
        // The definition type is stored on the request before dispatch, so a queued request
        // carries it.
        request.setRequestType(TSParser.getDefinitionType());

        switch(TSParser.getDefinitionType())
        {
            case DATA_PATH:   
                managePath();   
                break;

            case DATA_DMU:    
                manageDMU();    
                break;

            case DATA_STREAM: 
                manageStream(); 
                break;

            case DATA_URL:    
                manageURL();    
                break;

            default:
                throw new ResponseException(ENOVTranslationServerResponse.ERROR_UNKNOWN_DEFINITION_TYPE, 
                                            ResponseException.UNKNOWN_DEF_TYPE);
        }
        
        // Results are examined only if a handler or the worker set them. Direct-loadable path
        // answers and URL answers add their entries to the message themselves.
        if(request.getResults() != null)
        {            
            switch(this.getDTUResponseType())
            {
                // An empty result adds TESSELLATION_EMPTY only when nothing else has been written
                // to the message yet.
                case NO_RESPONSE:
                    if(!message.hasAnyMessage())
                        message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
                    break;

                case DEFAULT_RESPONSE:
                    if(!message.hasAnyMessage())
                        message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
                    break;

                // Raw result bytes are saved to a temporary file. Its extension is the source
                // extension for direct-loadable input and conversionType otherwise.
                case DEFAULT_CASE:
                    System.Console.Out.WriteLine("Nothing special");
                    
                    String tempFile = null;

                    if(this.isDirectLoadable)
                    {
                        try
                        {
                            tempFile = ENOVTranslationUtils.getTemporaryFile(TSParser.getExtension().ToLower(CultureInfo.CurrentCulture), 
                                                                             curSession);
                        }
                        catch(FileNotFoundException e)
                        {
                            System.Console.Out.WriteLine("ENOVDTUResponseManager.getResponse() ERROR : " + e.getMessage());
                            e.printStackTrace();
                        }
                    }
                    else
                    {
                        try
                        {
                            tempFile = ENOVTranslationUtils.getTemporaryFile(conversionType, 
                                                                             curSession);
                        }
                        catch(FileNotFoundException e)
                        {
                            System.Console.Out.WriteLine("ENOVDTUResponseManager.getResponse() ERROR : " + e.getMessage());
                            e.printStackTrace();
                        }
                    }
                    
                    File result = new File(tempFile);
                    ENOVTranslationUtils.saveFileFromData(result, request.getResults());
                    
                    // If saving did not produce a file on disk, an ERROR_CANNOT_CREATE_FILE entry
                    // replaces the data entry.
                    if(result.exists())
                    {
                        
                        // The file is published as a "ServerFile" UID on localhost. mustDelete is
                        // true because the file is a temporary copy, unlike the in-place path
                        // answer in managePath.
                        PortalUID uid = PortalUID.getPortalUID("ServerFile", 
                                                               "localhost", 
                                                               tempFile, 
                                                               conversionType);
                        
                        message.addData(uid.ToString());
                        message.addMustDelete(true);
                        message.addIsASM(isAssembly);

                        if(this.isDirectLoadable)
                            message.addConversionType(TSParser.getExtension().ToLower(CultureInfo.CurrentCulture));
                        else
                            message.addConversionType(conversionType);
                    }
                    else
                        message.addError(ENOVTranslationServerResponse.ERROR_CANNOT_CREATE_FILE);
                    
                    break;

                // The bytes are an XML error report. "DMU error" reports an error code if present,
                // and "Connection error" reports the utility name if present. Any other error type
                // adds nothing to the message.
                case XML_RESPONSE:
                    System.Console.Out.WriteLine("XML error");
                    
                    String XMLresult         = 
                        StringImpl.createString(request.getResults());
                    
                    ENOVDTUResultParser resultParser = 
                        new ENOVDTUResultParser(XMLresult);
                    
                    String errorType        = 
                        resultParser.getErrorType();
                    
                    if("DMU error".Equals(errorType))
                    {
                        String errorCode    = 
                            resultParser.getErrorCode();
                        
                        if(errorCode != null)
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_WITH_CODE, errorCode);
                        else
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CODE);
                    }
                    else if("Connection error".Equals(errorType))
                    {
                        String utilName     = 
                            resultParser.getUtilityName();
                        
                        if(utilName != null)
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CONNECTION_UTILITY, utilName);
                        else
                            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_FAILED_NO_CONNECTION);
                    }
                    
                    break;

                case HUFFMAN_RESPONSE:    
                    manageHuffmanResults(); 
                    break;
                    
                default :   
                    break;
            }
        }
        else
        {
            // Null results after a command was launched mean the worker produced nothing, which is
            // reported as ERROR_INTERNAL. Otherwise TSSELLATION_EMPTY is added only if no handler
            // wrote anything.
            if(commandLaunched == true)
                message.addError(ENOVTranslationServerResponse.ERROR_INTERNAL);
            else if(!message.hasAnyMessage())
                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_EMPTY);
        }
    }
    
    /// <summary>
    /// Classifies the results by their first bytes. Casting each sbyte to ushort keeps ASCII values
    /// 0–127 unchanged, so the bytes of "&lt;?xml" match the XML check. Negative bytes become large
    /// values and never match.
    /// </summary>
    private int getDTUResponseType()
    {
        sbyte[] result = request.getResults();
        
        if(result != null)
        {
            if(result.Length == 0)
                return NO_RESPONSE;
            
            if((ushort)result[0] == '<' && 
               (ushort)result[1] == '?' && 
               (ushort)result[2] == 'x' && 
               (ushort)result[3] == 'm' && 
               (ushort)result[4] == 'l')
                return XML_RESPONSE;             
            
            // Results starting with "HUF" are Huffman-encoded and go to manageHuffmanResults.
            if((ushort)result[0] == 'H' && 
               (ushort)result[1] == 'U' && 
               (ushort)result[2] == 'F')
                return HUFFMAN_RESPONSE;

            return DEFAULT_CASE;
        }
        
        return DEFAULT_RESPONSE;
    }
    
    /// <summary>
    /// Decodes the results into an XML string and parses it into sheets keyed by id. Each sheet's
    /// bytes are saved to their own temporary file in conversionType and published as a
    /// "ServerFile" UID tagged isSheet=true. The resulting id-to-UID map is added together with the
    /// master sheet.
    /// </summary>
    private void manageHuffmanResults()
    {
        HuffmanDecoder dec  = 
            new HuffmanDecoder();
        
        try
        {
            String xmlResult = 
                dec.decodeString(request.getResults());	
            
            // A null decoding result is reported as ERROR_TESSELLATION_DECODING.
            if(xmlResult == null)
            {
                System.Console.Out.WriteLine("xmlResult null. Too bad.");
                message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_DECODING);
            }
            else
            {
                ENOVDTUResultParser jp  = 
                    new ENOVDTUResultParser(xmlResult);
                
                Hashtable sheetsData  = 
                    jp.getSheetsData();
                
                // A null or empty sheet table is reported as ERROR_TESSELLATION_NO_SHEET, and no
                // files are written.
                if(sheetsData == null || sheetsData.size() == 0)
                {
                    System.Console.Out.WriteLine("No sheet.");
                    message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_NO_SHEET);
                }
                else
                {
                    System.Console.Out.WriteLine("Multi/Mono sheet");
                    
                    Hashtable hashPUID   = 
                        new Hashtable(sheetsData.size());
                    
                    Enumeration ser = sheetsData.keys();
                    
                    while(ser.hasMoreElements())
                    {
                        String id   = 
                            (String)ser.nextElement();
                        
                        String res = ENOVTranslationUtils.getTemporaryFile(conversionType, 
                                                                           curSession);

                        File result = new File(res);
                        
                        ENOVTranslationUtils.saveFileFromData(result, (sbyte[])sheetsData.get(id));
                        
                        PortalUID uid = 
                            PortalUID.getPortalUID("ServerFile", 
                                                   "localhost", 
                                                   res, 
                                                   conversionType);
                        
                        uid.addParameter("isSheet", "true");

                        hashPUID.put(id, 
                                       uid.ToString());
                    }
                    
                    String master = jp.getMaster();
                    
                    // Multi-sheet results are always flagged as assemblies and marked for
                    // deletion.
                    message.addMultiSheet(hashPUID, master);
                    message.addMustDelete(true);
                    message.addIsASM(true);
                    message.addConversionType(conversionType);
                }
            }
        }
        catch(IOException)
        {
            // An IOException while decoding or saving adds ERROR_TESSELLATION_IO. Sheets saved
            // before the failure are not added, because addMultiSheet runs only after the loop.
            message.addError(ENOVTranslationServerResponse.ERROR_TESSELLATION_IO);
        }
    }
    
    /// <summary>
    /// Direct-loadable paths are answered without translation by pointing at the existing file. All
    /// other paths are queued to the worker.
    /// </summary>
    private void managePath()
    {
        if(this.isDirectLoadable)
        {
            // The path arrives encoded and is decoded before the existence check.
            String path = 
                EncodeDecodeString.decode(TSParser.getPath());
            
            File tempFile = 
                new File(path);

            String URL;
            String type = 
                TSParser.getExtension().ToLower(CultureInfo.CurrentCulture);
            
            // ODT sessions skip the existence check and always answer with "BLEU.cgr" under the
            // ODTName directory.
            if(tempFile.exists() || isODT)
            {
                if(isODT)
                {
                    String ODTFilePath = 
                        (String)curSession.getProperty("ODTName") + File.separator + "BLEU.cgr";
                    
                    message.addData("UID/ODTFile/default/" + EncodeDecodeString.encode(ODTFilePath) + ".cgr");
                }
                else
                {
                    // A path that does not start with "/RemoteFile" is wrapped as a RemoteFile
                    // UID. For example, "/tmp/a" with type "cgr" becomes "UID/RemoteFile/default/"
                    // plus the encoded path plus ".cgr". A path that already starts with
                    // "/RemoteFile" is converted to a UID directly.
                    if(path.IndexOf("/RemoteFile", StringComparison.Ordinal) != 0)
                        URL = "UID/RemoteFile/default/" + EncodeDecodeString.encode(path) + "." + type;
                    else
                        URL  = PortalUIDServices.convertToUID(path).ToString();

                    message.addData(URL);
                }
                
                // mustDelete is false because the answer refers to the existing file rather than a
                // temporary copy.
                message.addMustDelete(false);
                message.addIsASM(isAssembly);
                message.addConversionType(type);
            }
            else
                message.addError(ENOVTranslationServerResponse.ERROR_FILE_NOT_FOUND, 
                                 tempFile.getAbsolutePath());
        }
        else
        {
            // The request is pushed and waited on while its lock is held. A worker that notifies
            // under the same lock therefore cannot do so before this thread is waiting, and wait
            // releases the lock so the worker can take it.
            lock(request)
            {
                stack.add(request);

                try
                {
                    ObjectImpl.wait(request);
                    
                    // The worker signals failure by storing an exception on the request, which is
                    // rethrown here. On success commandLaunched is set, which getResponse checks
                    // when results are null.
                    if(request.getException() != null)
                        throw request.getException();
                    else
                        commandLaunched = true;
                }
                catch(java.lang.InterruptedException e)
                {
                    e.printStackTrace();
                }
            }

        }
    }
    
    /// <summary>
    /// DMU requests are always queued to the worker, using the same lock, push and wait handshake
    /// as managePath.
    /// </summary>
    private void manageDMU()
    {
        lock(request)
        {
            stack.add(request);

            try
            {
                ObjectImpl.wait(request);
                            
                if(request.getException() != null)
                    throw request.getException();
                else
                    commandLaunched = true;
            }
            catch(java.lang.InterruptedException e)
            {
                e.printStackTrace();
            }
        }
    }

    /// <summary>
    /// Direct-loadable streams are base64-decoded straight into the request results with no worker
    /// involved. getResponse then classifies those bytes like any other result.
    /// </summary>
    private void manageStream()
    {
        if(this.isDirectLoadable)
        {
            request.setResults(ENOVTranslationUtils.decodeBase64(TSParser.getEncodedData()));
            commandLaunched = true;
        }
        else
        {
            // Non-direct streams are queued and waited on exactly as in managePath.
            lock(request)
            {            
                stack.add(request);

                try
                {
                    ObjectImpl.wait(request);
                                
                    if(request.getException() != null)
                        throw request.getException();
                    else
                        commandLaunched = true;
                }
                catch(java.lang.InterruptedException e)
                {
                    e.printStackTrace();
                }
            }
        }
    }
    
    /// <summary>
    /// Passes the request's URL through without creating any file, and reports
    /// ERROR_NO_DOWNLOAD_URL when the URL is null.
    /// </summary>
    private void manageURL()
    {
        String URL = TSParser.getURL();

        if(URL != null)
        {
            message.addURL(URL);
            message.addIsASM(isAssembly);
            message.addConversionType(conversionType);
        }
        else
            message.addError(ENOVTranslationServerResponse.ERROR_NO_DOWNLOAD_URL);
    }

    /// <summary>
    /// Parsed form of the incoming message, read by the constructor and by every handler.
    /// </summary>
    private ENOVTranslationServicesParser TSParser;

    private PortalUID puid;

    /// <summary>
    /// Lower-case target format chosen in the constructor; it is null when no branch there set it.
    /// </summary>
    private String conversionType;

    private CATSession curSession;
    
    private bool isDirectLoadable;
    
    private bool isAssembly;
    
    /// <summary>
    /// Response being built; every outcome is recorded through its add* calls.
    /// </summary>
    private ENOVTranslationServerResponse message;

    /// <summary>
    /// True once a direct stream was decoded or the worker returned without an exception. It
    /// separates an internal failure from an empty answer.
    /// </summary>
    private bool commandLaunched;
    
    /// <summary>
    /// Shared queue through which requests reach the thread that performs the translation.
    /// </summary>
    private ENOVTranslationStack stack;
    
    /// <summary>
    /// Request shared with the worker; its monitor carries the wait and notify handshake.
    /// </summary>
    private ENOVTranslationRequest request;

    /// <summary>
    /// A single trace monitor, registered once for the class and shared by all instances.
    /// </summary>
    private static CATIMonitor _trace = CATMonitorFactory.getInstance().register("ENOVTranslationServices");

    private bool isODT;
}

}
