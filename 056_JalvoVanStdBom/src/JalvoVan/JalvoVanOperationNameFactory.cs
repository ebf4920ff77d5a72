/*
 * Maps each NodeOperations value to a registered IOperation and returns that operation's name, so
 * a value must be registered through RegisterOperation before its name is requested.
 */
using System.Collections;

using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanOperationNameFactory : IOperationNameFactory
    {
        private Hashtable operations;

        public JalvoVanOperationNameFactory()
        {
            operations = new Hashtable();
        }

        public string GetOperationName(NodeOperations nodeOperations)
        {
            // An unregistered value raises OperationNotSupportedException rather than returning
            // null.
            if (!operations.Contains(nodeOperations))
            {
                throw new OperationNotSupportedException(BomMessage.UnknownNodeOperation);
            }
            return ((IOperation)operations[nodeOperations]).Name;
        }

        public void RegisterOperation(NodeOperations nodeOperations, IOperation operation)
        {
            // Hashtable.Add throws ArgumentException if the same value is registered twice.
            operations.Add(nodeOperations, operation);
        }
    }

}
