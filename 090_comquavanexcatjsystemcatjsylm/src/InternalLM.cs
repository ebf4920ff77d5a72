using System;
using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// LM Interface from LUM.
    /// </summary>
    [JavaFlags(1544)]
    [JavaInterface]
    public interface InternalLM
    {
        /// <summary>          
        /// Constatnt representing an invalid Transaction ID.                                                                      
        /// </summary>
        public const int NULL_TRANID = (-1);

        /// <summary>
        /// Methode init.                      
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void init();

        /// <summary>                      
        /// Methode request                           
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        int request(int id);

        /// <summary>
        /// Methode check.   
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void check(int tranID);

        /// <summary>
        /// Methode release.    
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void release(int tranID);

        /// <summary>
        /// Methode getServerArray.     
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        string[] getServerArray();

        /// <summary>
        /// Methode getLicenseArray.    
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        int[] getLicenseArray();

        String ToString();
    }
}
