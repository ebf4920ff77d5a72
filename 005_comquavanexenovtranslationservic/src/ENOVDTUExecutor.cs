/*
 * Runs one translation request, typically on a worker thread. It builds an XML command for the
 * request's type (path, DMU or stream) and then takes one of two routes. If the session has an
 * ODTName property, it writes the command to a file and reads a result file back. Otherwise it
 * sends the command to a command server picked from the shared table. run stores either the result
 * bytes or a ResponseException on the request, then wakes threads waiting on that request.
 */
using System;
using com.ms.vjsharp.lang;
using java.util;
using com.quavanex.enovtranslationservices.exceptions;
using com.quavanex.enovtranslationservices.msg;
using com.quavanex.enovtranslationservices.utils;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.uid;
using java.io;

namespace com.quavanex.enovtranslationservices
{
public class ENOVDTUExecutor : java.lang.Runnable
{
    private const int TYPE_PATH   = 1;
    private const int TYPE_STREAM = 2;
    private const int TYPE_DMU    = 3;
    private const int OS_ANY      = 0;

    /// <summary>
    /// Servers may be null only when the session has a non-empty ODTName, because that is the one
    /// case where execute never uses commandServers.
    /// </summary>
    public ENOVDTUExecutor(ENOVTranslationRequest request, Hashtable servers)
    {
        if(request == null)
            throw new ResponseException("Null request", 
                                        ResponseException.NULL_REQUEST);
        
        if(servers == null)
            if(request.getSession().getProperty("ODTName") == null ||
               "".Equals(request.getSession().getProperty("ODTName")))
                    throw new ResponseException("Invalid CATCommandServer array", 
                                                ResponseException.INVALID_COMMAND_SERVERS);
        
        this.request = request; 
        
        commandServers = servers;
    }



    /// <summary>
    /// The Path command carries the parser's model path and the conversion type.
    /// </summary>
    public virtual sbyte[] executePath()
    {
        ENOVDTUXMLBuilder builder = 
            new ENOVDTUXMLBuilder();

        builder.addCommand("Path");
        builder.addNode("ModelPath", 
                        request.getTSParser().getPath());
        builder.addNode("Conversion", 
                        request.getConversionType());

        return execute(builder.getBytes());
    }


    /// <summary>
    /// The DMU command carries optional parameters, the conversion type, the process, the adapter
    /// and id parsed from the parser's UID, and optional temporary-file information.
    /// </summary>
    public virtual sbyte[] executeDMU()
    {
        ENOVTranslationServicesParser parser    = 
            request.getTSParser();

        ENOVDTUXMLBuilder builder               = 
            new ENOVDTUXMLBuilder();
                
        builder.addCommand("DMU");

        Hashtable parameters                    = 
            parser.getParameters();

        if(parameters != null)
            builder.addParameters(parameters);
        
        String[] tempFileInfo                   = 
            parser.getTemporaryFile();

        PortalUID uid                           = 
            PortalUIDServices.convertToUID(parser.getId());

        builder.addNode("Conversion", 
                          request.getConversionType());
        
        builder.addNode("Process", 
                        parser.getProcess());
        
        builder.addNode("Adapter", 
                        uid.getAdapter());
        
        builder.addNode("Id", 
                        uid.toStringWithoutParameters());
        
        // Element 0 of the temporary-file array becomes the node value and element 1 becomes its
        // extension attribute.
        if(tempFileInfo != null)
            builder.addNodeWithAttribute("TemporaryFile", 
                                         tempFileInfo[0], 
                                         "extension", 
                                         tempFileInfo[1]);

        // At trace level 1 the full XML is dumped as text before it is sent.
        if(_trace.isTracing(1))
            _trace.traceText(StringImpl.createString(builder.getBytes()));

                 
        return execute(builder.getBytes());
    }
    
    
    /// <summary>
    /// Lets callers supply the extension and encoded data directly; the overload with no arguments
    /// takes both from the request's parser.
    /// </summary>
    public virtual sbyte[] executeStream(String extension, 
                                         String encodedData)
    {
        ENOVDTUXMLBuilder builder   = 
            new ENOVDTUXMLBuilder();
       
        builder.addCommand("Stream");
        builder.addNode("Extension", 
                        extension);
        builder.addNode("Conversion", 
                        request.getConversionType());
        builder.addNode("Data", 
                        encodedData);
        
        return execute(builder.getBytes());
    }
    

    public virtual sbyte[] executeStream()
    {
        return executeStream(request.getTSParser().getExtension(), 
                             request.getTSParser().getEncodedData());
    }


    /// <summary>
    /// Any non-null ODTName, even an empty one, sends the message down the file route instead of to
    /// a server.
    /// </summary>
    private sbyte[] execute(sbyte[] XMLMessage)
    {
        if(request.getSession().getProperty("ODTName") != null) 
            return getODTData(XMLMessage);
             
        
        ENOVCommandServer server    = 
            chooseCommandServer();
        
        return server.execute("ENOVTranslationCommand", 
                              XMLMessage, 
                              null, 3600);
    }


    /// <summary>
    /// Picks a server by filtering every entry in commandServers on OS, then source adapter, then
    /// MultiCAD support, and returns the first server that passes.
    /// </summary>
    private ENOVCommandServer chooseCommandServer()
    {
        Vector choosenServer = 
            new Vector();
        
        Enumeration servers  = 
            commandServers.elements();
        
        int OS               = 
            request.getTSParser().getOS();
        
        String adapter       = 
            PortalUIDServices.convertToUID(request.getTSParser().getId()).getAdapter();
        
        int type             = 
            request.getTSParser().getDefinitionType();

        bool OSMatched    = false;
        bool sourceMatched= false;

        while(servers.hasMoreElements())
        {
            ENOVCommandServer dtu = 
                (ENOVCommandServer)servers.nextElement();
            
            // OS 0 accepts a server on any OS, and a positive OS must equal the server's OS
            // exactly. A negative OS matches no server.
            if(OS == OS_ANY || 
               (OS >  OS_ANY      && 
                dtu.getOS() == OS))
            {
                OSMatched = true;

                // Stream requests skip the adapter check, since their data arrives inline rather
                // than through a source adapter.
                if(dtu.supportsSource(adapter) || 
                   type == TYPE_STREAM)
                {
                    sourceMatched = true;

                    // Because && binds tighter than ||, a server is kept when the format is not
                    // MultiCAD, or when both the format and the server are MultiCAD. For example,
                    // a MultiCAD format and a server without MultiCAD support means that server is
                    // rejected.
                    if(dtu.handlesMultiCAD() && 
                       request.getFormat().isMultiCAD() ||
                       !request.getFormat().isMultiCAD() ) 
                        choosenServer.addElement(dtu);
                }
            }
        }

        // The flags are accumulated across all servers, so the error names the first filter no
        // server got past. An empty server table reports the OS error.
        if(choosenServer.isEmpty()) 
        {
            if(!OSMatched)
                throw new ResponseException("There is no DTU running on the specified OS", 
                                            ResponseException.NO_DTU_MATCH_OS);

            if(!sourceMatched)
                throw new ResponseException("There is no DTU supporting the specified source", 
                                            ResponseException.NO_DTU_MATCH_SOURCE);
            
            throw new ResponseException("There is no DTU supporting MultiCAD", 
                                        ResponseException.NO_DTU_MULTICAD);
        }
        
        // A Hashtable's enumeration order does not follow insertion order, so the server returned
        // here among several matches is not predictable from how the table was filled.
        return (ENOVCommandServer)choosenServer.elementAt(0);
    }

    
    /// <summary>
    /// The command is written to ODTOut/ODTName.xmlDTU, and the result is read from the fixed file
    /// BLEU.cgr in the ODTIn directory. I/O errors are only printed to standard output.
    /// </summary>
    private sbyte[] getODTData(sbyte[] XMLMessage)
    {
        CATSession curSession   = 
            request.getSession();
        
        String outFileName      = 
            (String)curSession.getProperty("ODTOut");

        String inFileName       = 
            (String)curSession.getProperty("ODTIn");

        String ODTName          = 
            (String)curSession.getProperty("ODTName");
        
        try
        {
            FileOutputStream outFile = 
                new FileOutputStream(outFileName + File.separator + ODTName + ".xmlDTU");

            outFile.write(XMLMessage);
            outFile.flush();
            outFile.close();
        } 
        catch(IOException)
        {
            java.lang.System.@out.println("I/O problem when dumping XML request for file : " + outFileName + File.separator);
        }
        
        sbyte[] data = null;
        
        try
        {
            File inFile             = 
                new File(inFileName + File.separator + "BLEU.cgr");
            
            FileInputStream ODTInput= 
                new FileInputStream(inFile);

            // The buffer is sized from the file length cast to int.
            int fileLength          = 
                (int)inFile.length();
            
            data = new sbyte[fileLength];
            ODTInput.read(data);
            ODTInput.close();
        }
        catch(FileNotFoundException)
        {
            java.lang.System.@out.println("File not found : " + inFileName + File.separator + "BLEU.cgr");            
        }
        catch(IOException)
        {
            java.lang.System.@out.println("I/O access problem for file : " + inFileName + File.separator + "BLEU.cgr");
        }
        
        // This is null when the result file could not be opened or read.
        return data;
    }

    
    /// <summary>
    /// Any request type other than 1, 2 or 3 leaves the results unset but still notifies waiters.
    /// Only ResponseException is caught; other exceptions propagate after the finally block.
    /// </summary>
    public virtual void run()
    {
        try
        {   
            switch(request.getRequestType())
            {
                case TYPE_PATH:    
                    request.setResults(executePath());   
                    break;

                case TYPE_DMU:     
                    request.setResults(executeDMU());    
                    break;

                case TYPE_STREAM:  
                    request.setResults(executeStream()); 
                    break;
            }
                        
        }
        catch(ResponseException e)
        {
            e.printStackTrace();
            request.setException(e);
        }
        finally
        {
            // notify must be called while holding the request's monitor, and it wakes a thread
            // waiting on that request for its results or exception.
            lock(request)
            {
                ObjectImpl.notify(request);
            }
        }
    }


    /// <summary>
    /// Its values are cast to ENOVCommandServer, and its keys are never read. It may be null on the
    /// ODT route.
    /// </summary>
    private Hashtable commandServers;

    private ENOVTranslationRequest request;

    /// <summary>
    /// Shared by all instances and registered once when the class is initialised.
    /// </summary>
    private static CATIMonitor _trace = CATMonitorFactory.getInstance().register("ENOVTranslationServices");
}

}
