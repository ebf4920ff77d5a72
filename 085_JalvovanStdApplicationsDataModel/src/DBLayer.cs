/*
 * Holds the exception raised for failed database statements and the base type that gives model
 * objects and definitions their name.
 */
namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class DBOperationFailedException : Exception
    {
        public DBOperationFailedException()
            : base("DB operation failed.")
        {
        }

        /// <summary>
        /// Every message gets the same prefix, so callers see "DB operation failed: " followed by
        /// the given text, such as the error buffer contents.
        /// </summary>
        public DBOperationFailedException(string message)
            : base("DB operation failed: " + message)
        {
        }

        public DBOperationFailedException(string message, Exception innerException)
            : base("DB operation failed: " + message, innerException)
        {
        }

        protected DBOperationFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    public class NamedObject
    {
        string name;        

        public NamedObject(string name)
        {
            // A null or empty name falls back to the runtime type name, so a DBFunctions built
            // with "" is named "DBFunctions".
            if (string.IsNullOrEmpty(name))
            {
                name = GetType().Name;
            }
            this.name = name;
        }

        public string Name
        {
            get
            {
                return this.name;
            }
        }
    }
}
