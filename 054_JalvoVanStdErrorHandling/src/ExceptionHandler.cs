/*
 * Holds the global switch SmException reads to choose tagged or plain messages.
 */
namespace JalvoVan.Std.ErrorHandling
{
    public class ExceptionHandler
    {
        #region Public members
        public static bool MechanismEnabled = false;
        #endregion
    }
}
