using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Class for exceptions of CATLM tool.  
    /// </summary>
    public class CATLMException : java.lang.Exception
    {
        private string errMessage;

        /// <param name="e"> java.lang.Exception </param>
        public CATLMException(java.lang.Exception e) : base()
        {
            // Only the text of the wrapped exception is kept. The original object is not kept.
            this.errMessage = e.ToString();
        }

        /// <param name="errorCode"> int </param>
        public CATLMException(int errorCode) : base()
        {
            // For example, error code 5 gives the message "Error 5".
            this.errMessage = "Error " + errorCode;
        } // CATLMException(int) 

        /// <param name="errorMessage"> string </param>
        public CATLMException(string errorMessage) : base()
        {
            this.errMessage = errorMessage;
        } // CATLMException(string) 

        //////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Methode toString
        /// </summary>
        /// <returns> string </returns>
        public override string ToString()
        {
            // Returns the bare message, with no class name in front.
            return errMessage;
        } // toString() 

        //////////////////////////////////////////////////////////////////////////////////////////////
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        } // MemberwiseClone() 
    }
}
