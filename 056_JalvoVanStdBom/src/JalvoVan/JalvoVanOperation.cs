/*
 * Adapts an ISmOperation to IOperation, reading Name from the wrapped operation on each access
 * instead of copying it at construction.
 */
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanOperation : IOperation
    {
        private readonly ISmOperation smOperation;

        public JalvoVanOperation(ISmOperation smOperation)
        {
            this.smOperation = smOperation;
        }

        public string Name
        {
            get { return smOperation.Name; }
        }
    }
}
