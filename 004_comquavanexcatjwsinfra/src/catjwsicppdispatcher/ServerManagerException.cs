/*
 * Exception raised by ServerManagerClient. It carries either a plain text message or a server
 * errorId and errorMsg pair.
 */
using System;

namespace com.quavanex.catjwsinfra.catjwsicppdispatcher
{
    /// <summary>
    /// Signal an error during a Server Manager Client/Server interaction.
    /// </summary>
    public class ServerManagerException : java.lang.Exception
    {
        private String _errorId;

        private String _errorMsg;

        public ServerManagerException( String message )
            : base( message )
        {
        }

        /// <summary>
        /// Passes nothing to the base constructor, so the details live only in the two fields.
        /// </summary>
        public ServerManagerException( String errorId, String errorMsg )
        {
            _errorId = errorId;
            _errorMsg = errorMsg;
        }

        public virtual string getErrorId()
        {
            return _errorId;
        }

        public virtual string getErrorMessage()
        {
            return _errorMsg;
        }

        public override string ToString()
        {
            // The id-and-message form is used only when both fields are set, so an errorId with a
            // null errorMsg falls back to the base text.
            if( _errorId != null && _errorMsg != null )
                return "ServerManagerException: errorId = " + _errorId + " ; errorMsg = " + _errorMsg;
            else
                return base.ToString();
        }
    }
}
