using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Interface from which CATLM class derives
    /// </summary>
    [JavaFlags(1544)]
    [JavaInterface]
    public interface LicenseManager
    {
        /// <summary>
        /// Methode getProductArray
        /// </summary>
        CATLMProduct[] getProductArray();

        /// <summary>
        /// Methode initialize
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void initialize();

        /// <summary>
        /// Methode openContext
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        CATLMContext openContext();

        /// <summary>
        /// Methode closeContext
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void closeContext(CATLMContext context);

        /// <summary>
        /// Methode request
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        CATLMTransaction request(CATLMContext context, string product,
                    bool manualCheckFlag, CATLMLicenseListener listener);

        /// <summary>
        /// Methode check
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void check(CATLMContext context);

        /// <summary>
        /// Methode release
        /// </summary>
        /// <exception cref="com.quavanex.catjsystem.catjsylm.CATLMException"></exception>
        [JavaThrownExceptions("1;com/quavanex/catjsystem/catjsylm/CATLMException;")]
        void release(CATLMContext context, CATLMTransaction transaction);

        /// <summary>
        /// Methode addLicenseListener
        /// </summary>
        void addLicenseListener(CATLMLicenseListener listener);

        /// <summary>
        /// Methode removeLicenseListener
        /// </summary>
        void removeLicenseListener(CATLMLicenseListener listener);
    }
}
