/*
 * Defines the severity levels and a replaceable factory whose methods each throw an SmException
 * built by the constructor with the same arguments. Code that raises errors through
 * SmExceptionFactory.DefaultFactory can have that factory swapped for another ISmExceptionFactory
 * without changing its call sites. The default factory is created on first read.
 */
namespace JalvoVan.Std.ErrorHandling
{
    /// <summary>
    /// Exceptions whose constructor takes no severity are FatalError (also named Fatal).
    /// </summary>
    public enum ErrorSeverity { Error, FatalError, Abort, RaiseException, Fatal = FatalError }


    /// <summary>
    /// Each argument list matches one SmException constructor. The methods return void, but the
    /// shown implementation never returns normally from any of them.
    /// </summary>
    public interface ISmExceptionFactory
    {
        void ThrowException(string key, System.Exception innerException);
        void ThrowException(string key);
        void ThrowException(string key, ErrorSeverity Severity);
        void ThrowException(string key, System.Exception innerException, object[] parameters);
        void ThrowException(string key, object[] parameters);
        void ThrowException(string key, object[] parameters, ErrorSeverity Severity);
        void ThrowException(string key, string errorNamespace, System.Exception innerException);
        void ThrowException(string key, string errorNamespace);
        void ThrowException(string key, string errorNamespace, System.Exception innerException, object[] parameters);
        void ThrowException(string key, string errorNamespace, object[] parameters);
    }


    /// <summary>
    /// Each method only forwards its arguments and throws. The constructor runs inside the factory
    /// method, so a captured stack includes that frame.
    /// </summary>
    public class SmExceptionFactory : ISmExceptionFactory
    {
        /// <summary>
        /// Shared by all callers through DefaultFactory; null until it is first read or set.
        /// </summary>
        private static ISmExceptionFactory defaultFactory;
        #region ISmExceptionFactory Members

        public void ThrowException(string key, System.Exception innerException)
        {
            throw new SmException(key, innerException);
        }

        public void ThrowException(string key)
        {
            throw new SmException(key);
        }

        public void ThrowException(string key, ErrorSeverity Severity)
        {
            throw new SmException(key, Severity);
        }

        public void ThrowException(string key, System.Exception innerException, object[] parameters)
        {
            throw new SmException(key, innerException, parameters);
        }

        public void ThrowException(string key, object[] parameters)
        {
            throw new SmException(key, parameters);
        }

        public void ThrowException(string key, object[] parameters, ErrorSeverity Severity)
        {
            throw new SmException(key, parameters, Severity);
        }

        public void ThrowException(string key, string errorNamespace, System.Exception innerException)
        {
            throw new SmException(key, errorNamespace, innerException);
        }

        public void ThrowException(string key, string errorNamespace)
        {
            throw new SmException(key, errorNamespace);
        }

        public void ThrowException(string key, string errorNamespace, System.Exception innerException, object[] parameters)
        {
            throw new SmException(key, errorNamespace, innerException, parameters);
        }

        public void ThrowException(string key, string errorNamespace, object[] parameters)
        {
            throw new SmException(key, errorNamespace, parameters);
        }

        #endregion
        /// <summary>
        /// Setting null is accepted; the next read then creates a new SmExceptionFactory.
        /// </summary>
        public static ISmExceptionFactory DefaultFactory
        {
            set { defaultFactory = value; }
            get
            {
                if (defaultFactory == null)
                {
                    defaultFactory = new SmExceptionFactory();
                }
                return defaultFactory;
            }


        }
    }
}
