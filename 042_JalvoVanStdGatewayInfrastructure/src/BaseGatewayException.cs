/*
 * Provides a serializable base exception for gateway errors. Its source-taking constructors build
 * the message as "source - text", formatted with the en-US culture, and copy the source's ToString
 * into Source. When no text is given, the text is "Unknown Error".
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace JalvoVan.Std.Gateway.Infrastructure
{
    /// <summary>
    /// Generic base gateway exception
    /// </summary>
    [Serializable]
    public class BaseGatewayException : Exception
    {


        #region Main methods (construcros, serialization...)
        /// <summary>
        /// Deserialization constructor; state is restored entirely by Exception, since this class
        /// adds no fields.
        /// </summary>
        protected BaseGatewayException(SerializationInfo info, StreamingContext context) : base(info,context)
        {

        }

        public BaseGatewayException():base()
        {
            
        }

        public BaseGatewayException(string message)
            : base(message)
        { 
        
        }
        
        public BaseGatewayException(string message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Example: a source whose ToString is "Reader" yields the message "Reader - Unknown
        /// Error"; source must be non-null or ToString throws.
        /// </summary>
        public BaseGatewayException(object source, Exception e)
            : base(string.Format(new CultureInfo("en-US"), "{0} - {1}", source.ToString(), UnknownError), e)
        {
            // Replaces Exception's default Source with the caller's description.
            this.Source = source.ToString();
        }

        public BaseGatewayException(object source, string errorMessage, Exception e)
            : base(string.Format(new CultureInfo("en-US"),"{0} - {1}", source.ToString(), errorMessage), e)
        {
            this.Source = source.ToString();
        }

        /// <summary>
        /// Passing null as the inner exception gives the same result as a message-only base call.
        /// </summary>
        public BaseGatewayException(object source)
            : base(string.Format(new CultureInfo("en-US"), "{0} - {1}", source.ToString(), UnknownError), null)
        {
            this.Source = source.ToString();
        }

        public BaseGatewayException(object source, string errorMessage)
            : base(string.Format(new CultureInfo("en-US"), "{0} - {1}", source.ToString(), errorMessage), null)
        {
            this.Source = source.ToString();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);           
        }

        #endregion


       
        #region Private constants
        /// <summary>
        /// Being const lets constructor initializers use it before the instance exists.
        /// </summary>
        private const string UnknownError = "Unknown Error";
        #endregion
    }
}
