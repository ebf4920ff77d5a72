/*
 * Wraps a single node as the change entity of an attribute change and exposes it unchanged through
 * Node.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class AttributeChangeEntity : IChangeEntity
    {
        private INode node;

        public AttributeChangeEntity(INode node)
        {
            this.node = node;
        }

        public INode Node
        {
            get { return node; }
        }

    }
}
