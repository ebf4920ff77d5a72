namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    using System;
    using System.IO;

    // The server manager client's reading of the response headers and its password encoding.
    public partial class ServerManagerClient
    {
        /// <summary>Skips the status line and headers; gives the Content-Length (-1 when absent).</summary>
        private static int _readHeaders( TextReader reader )
        {
            int length = -1;
            for( String line ; ( line = reader.ReadLine() ) != null && line.Length > 0 ; )
            {
                if( _monitor.isTracing( 1 ) )
                    _monitor.traceText( line );
                if( line.StartsWith( CONTENT_LENGTH_HEADER, StringComparison.OrdinalIgnoreCase ) )
                    length = int.Parse( line.Substring( CONTENT_LENGTH_HEADER.Length ).Trim() );
            }
            return length;
        }

        /// <summary>The password as the server manager expects it when encoded: Base64 of its UTF-8 bytes.</summary>
        private static String _cryptPassword( String passwd )
        {
            return Convert.ToBase64String( System.Text.Encoding.UTF8.GetBytes( passwd ) );
        }
    }
}
