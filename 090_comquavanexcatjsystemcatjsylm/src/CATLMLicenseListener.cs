using com.ms.vjsharp.cor;

namespace com.quavanex.catjsystem.catjsylm
{
    /// <summary>
    /// Interface for license listener of the CATLM tool.
    /// </summary>
    [JavaInterface]
    public interface CATLMLicenseListener
    {
        /// <summary>
        /// Methode checkFailed
        /// </summary>
        /// <param name="event"> CATLMLicenseEvent </param>
        void checkFailed(CATLMLicenseEvent @event);
    }
}
