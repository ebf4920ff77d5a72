/*
 * Talks to a Server Manager with HTTP GET requests to authenticate a user, start a server and stop
 * one. Each public call builds a query path and sends it through _callServer, which uses either a
 * raw TCP socket or WebClient according to the flag fixed at construction. The reply is parsed by
 * _toKeyValuePairs, which reads ?-separated key=value pairs between <HTML> and </HTML>. A missing
 * expected key leads to _handleProtocolError, and I/O, socket and web failures lead to
 * _handleCommunicationError. Both of these always throw ServerManagerException. Each call opens
 * its own connection, and the only instance state is the host, the port and the transport flag.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    public partial class ServerManagerClient
    {
        public const String AS_HOST_OPTION = "-as_host";
        public const String AS_PORT_OPTION = "-as_port";
        public const String AS_TOKEN_OPTION = "-as_token";
        public const String AS_CONNECTION_OPTION = "-as_connection";

        /// <summary>
        /// Set once by the constructor and read by every request, so one instance always targets
        /// the same endpoint over the same transport.
        /// </summary>
        private String _host;
        private int _port;
        private bool _useSocket;

        private static CATIMonitor _monitor = CATMonitorFactory.getInstance().getMonitor( "JWS" );

        private const String CONTENT_LENGTH_HEADER = "Content-Length: ";

        private const String PASSWORD_PARAMETER = "&pwd=";

        /// <summary>
        /// Defaults to the raw socket transport.
        /// </summary>
        public ServerManagerClient( String host, int port )
             : this( host, port, true )
        {

        }

        public ServerManagerClient( String host, int port, bool useSocket )
        {
            _host      = host;
            _port      = port;
            _useSocket = useSocket;
        }

        /// <summary>
        /// Authenticates a password against the Server Manager.
        /// </summary>
        /// <param name="user">The user name.</param>
        /// <param name="passwd">The password.</param>
        public virtual string authenticate( String user, String passwd, bool crypt )
        {
            // When crypt is false the password is sent as given and "&code=1" is added.
            if( crypt )
                passwd = _cryptPassword( passwd );

            // With user "bob" and password "x&y" not crypted, this builds
            // "/Authenticate?user=bob&pwd=x%26y&code=1".
            String request = "/Authenticate?user=" + _escape( user ) + "&pwd=" + _escape( passwd );
            if( !crypt )
                request += "&code=1";

            String response = _callServer( request );

            Hashtable table = _toKeyValuePairs( response );

            String clientId = (String) table[ "clientId" ];

            if( clientId == null )
                _handleProtocolError( response );

            // _handleProtocolError throws on both of its branches, so this line is reached only
            // with a non-null clientId.
            return clientId;
        }

        /// <summary>
        /// Launches a server
        /// </summary>
        public virtual String startServer( String clientId, String serverName, String[] argNames, String[] argValues )
        {
            // Null name or value lists are treated as empty, so only clientId and name are sent.
            if( argNames == null )
                argNames = new String[0];

            if( argValues == null )
                argValues = new String[0];

            if( argNames.Length != argValues.Length )
                throw new java.lang.IllegalArgumentException( "arguments names and argument value lists have different sizes" );

            StringBuilder request = new StringBuilder();

            request.Append( "/StartServer?clientId=" );
            request.Append( clientId );
            request.Append( "&name=" );
            request.Append( serverName );

            // Pairs are matched by index. Names ["-x"] with values ["1"], client "c1" and server
            // "srv" give "/StartServer?clientId=c1&name=srv&-x=1".
            for( int i = 0 ; i < argNames.Length ; i++ )
            {
                request.Append( "&" );
                request.Append( argNames[ i ] );
                request.Append( "=" );
                request.Append( argValues[ i ] );
            }

            String response = _callServer( request.ToString() );

            Hashtable table = _toKeyValuePairs( response );

            String serverId = (String) table[ "serverId" ];

            if( serverId == null )
                _handleProtocolError( response );

            return serverId;
        }

        /// <summary>
        /// Stops a server
        /// </summary>
        public virtual void stopServer( String clientId, String serverId )
        {
            String request;

            request =  "/StopServer?serverId=" + serverId;
            request += "&clientId=" + clientId;

            String response = _callServer( request );

            Hashtable table = _toKeyValuePairs( response );

            String error = (String) table[ "error" ];

            // Success is signalled by the absence of an "error" key, and nothing is returned.
            if( error != null )
                _handleProtocolError( response );
        }

        /// <summary>
        /// Given "&lt;HTML&gt;?clientId=42?&lt;/HTML&gt;", the text between the tags is
        /// "?clientId=42?". The "?" tokens yield "clientId=42", which maps clientId to "42". A
        /// reply without both tags gives an empty table.
        /// </summary>
        private static Hashtable _toKeyValuePairs( String response )
        {
            Hashtable table = new Hashtable();

            String openTag = "<HTML>";

            int indexOpenTag = response.IndexOf( openTag );

            if( indexOpenTag != -1 )
            {
                int indexCloseElement = response.IndexOf( "</HTML>" );

                if( indexCloseElement != -1 )
                {
                    int contentStart = indexOpenTag + openTag.Length;
                    String content = response.Substring( contentStart , indexCloseElement - contentStart );

                    java.util.StringTokenizer tokenizer = new java.util.StringTokenizer( content , "?" );
                    while( tokenizer.hasMoreTokens() )
                    {
                        String keyVal = tokenizer.nextToken();

                        // The split is at the first '=', so a value may itself contain '='. Tokens
                        // without '=' are skipped, and a repeated key keeps its last value.
                        int sep = keyVal.IndexOf( '=' );

                        if( sep != -1 )
                        {
                            String key = keyVal.Substring( 0 , sep );
                            String val = keyVal.Substring( sep + 1 );

                            table[ key ] = val;
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Escapes only '&amp;' and line breaks, so a value cannot add parameters or header lines;
        /// every other character goes as before.
        /// </summary>
        private static String _escape( String value )
        {
            // For example "a&b\n" becomes "a%26b%0A", and null stays null.
            return value == null ? null : value.Replace( "&", "%26" ).Replace( "\r", "%0D" ).Replace( "\n", "%0A" );
        }

        /// <summary>
        /// Masks only the first "&amp;pwd=" value up to the next '&amp;' or the end, so
        /// "/Authenticate?user=bob&amp;pwd=xyz&amp;code=1" is traced as
        /// "/Authenticate?user=bob&amp;pwd=***&amp;code=1".
        /// </summary>
        private static String _hidePassword( String text )
        {
            int start = text.IndexOf( PASSWORD_PARAMETER );
            if( start == -1 )
                return text;

            start += PASSWORD_PARAMETER.Length;
            int end = text.IndexOf( '&', start );

            return text.Substring( 0, start ) + "***" + ( end == -1 ? "" : text.Substring( end ) );
        }

        private void _handleProtocolError( String response )
        {
            Hashtable table = _toKeyValuePairs( response );

            String errorId = (String) table[ "errorId" ];
            String errorMsg = (String) table[ "errorMsg" ];

            // An errorId without an errorMsg still takes this branch, and the exception then holds
            // a null message field.
            if( errorId != null )
                throw new ServerManagerException( errorId , errorMsg );
            else
            {
                throw new ServerManagerException( "protocol error:" + response );
            }
        }

        private void _handleCommunicationError( Exception exception )
        {
            if( _monitor.isTracing( 1 ) && _monitor.isTracing( 1 ) )
            {
                StringWriter stringWriter = new StringWriter();
                stringWriter.Write( exception.ToString() );

                _monitor.traceText( "SSOUtilities initialization error: " + stringWriter.ToString() );
            }

            // Always throws, so a caller's catch block ends here and the code after that catch
            // runs only on success.
            throw new ServerManagerException( "i/o error:" + exception.Message );
        }

        private String _callServer( String request )
        {
            if( _useSocket )
                return _callServerSocket( request );
            else
                return _callServerHTTP( request );
        }

        /// <summary>
        /// Hand-built HTTP/1.1 request. The empty WriteLine ends the headers, and Flush must come
        /// before reading, or the server would wait for a request that is still buffered.
        /// </summary>
        private String _callServerSocket( String request )
        {
            String header1 = "GET " + request + " HTTP/1.1";
            String header2 = "User-Agent: DS-Webtop";
            String header3 = "Connection: Keep-Alive";
            StringBuilder buffer = new StringBuilder();

            try
            {
                TcpClient tcpClient = new TcpClient( _host , _port );

                TextWriter printWriter = new StreamWriter( tcpClient.GetStream() );
                TextReader bufferReader = new StreamReader( tcpClient.GetStream() );

                if( _monitor.isTracing( 1 ) )
                {
                    _monitor.traceText( "--- Begin request" );
                    _monitor.traceText( _hidePassword( header1 ) );
                    _monitor.traceText( header2 );
                    _monitor.traceText( header3 );
                    _monitor.traceText( "--- End request" );
                }

                printWriter.WriteLine( header1 );
                printWriter.WriteLine( header2 );
                printWriter.WriteLine( header3 );
                printWriter.WriteLine();

                printWriter.Flush();

                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( "--- Begin response" );

                int length = _readHeaders( bufferReader );

                // A negative value is treated as invalid headers. The IOException is caught below
                // and becomes a ServerManagerException.
                if( length < 0 )
                    throw new System.IO.IOException( "Invalid HTTP headers" );

                // Reads exactly the announced length in chunks of at most 4096 chars. For 10000
                // that is 4096, 4096, then 1808. A length of 0 skips the loop, and an early end of
                // stream stops it with a shorter body.
                char[] array = new char[ Math.Min( length , 4096 ) ];
                int remaining = length;
                while( remaining > 0 )
                {
                    int count = bufferReader.Read( array , 0 , Math.Min( remaining , array.Length ) );
                    if( count <= 0 )
                        break;

                    buffer.Append( array , 0 , count );
                    remaining -= count;
                }

                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( buffer.ToString() );

                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( "--- End response" );

                bufferReader.Close();
                printWriter.Close();
                tcpClient.Close();
            }
            catch( System.IO.IOException exception )
            {
                _handleCommunicationError( exception );
            }
            catch( SocketException exception )
            {
                _handleCommunicationError( exception );
            }

            if( _monitor.isTracing( 1 ) )
            {
                _monitor.traceText( "Sending:\n" + _hidePassword( request ) );
                _monitor.traceText( "Receiving: " + buffer.ToString() );
            }

            return buffer.ToString();
        }

        private String _callServerHTTP( String request )
        {
            if( _monitor.isTracing( 1 ) )
            {
                _monitor.traceText( "--- Begin request" );
                _monitor.traceText( "GET " + _hidePassword( request ) + " HTTP/1.1" + "\n\n" );
                _monitor.traceText( "--- End request" );
            }

            StringBuilder buffer = new StringBuilder();
            try
            {
                Uri url = new Uri( "http://" + _host + ':' + _port + request );

                WebClient webClient = new WebClient();

                TextReader reader = new StreamReader( webClient.OpenRead( url ) );

                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( "--- Begin response" );

                // Reads line by line and adds "\n" after each line, so line endings come out as
                // "\n" whatever the server sent. The loop body only traces.
                for( String line ; ( line = reader.ReadLine() ) != null ; buffer.Append( line ).Append( "\n" ) )
                    if( _monitor.isTracing( 1 ) )
                        _monitor.traceText( line );

                reader.Close();

                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( "--- End response" );
            }
            catch( UriFormatException exception )
            {
                // This case is only written to standard error, so the empty buffer is returned.
                // authenticate and startServer then fail with a protocol error, while stopServer
                // finds no "error" key and returns normally.
                Console.Error.WriteLine( exception );
            }
            catch( System.IO.IOException exception )
            {
                _handleCommunicationError( exception );
            }
            catch( WebException exception )
            {
                _handleCommunicationError( exception );
            }

            return buffer.ToString();
        }
    }
}
