/*
 * Holds one detail-view row as a Hashtable of display attribute values keyed by attribute id.
 * UpdateDisplayAttributes merges values into it, and Clone builds a fresh node and fills it
 * through that same merge.
 */
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using System.Collections;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// Represents a single row of the detail view.
	/// </summary>
	public class DetailViewNode : IDetailViewNode, IDisplayNode
	{
		private Hashtable displayAttributes;

        /// <summary>
        /// Initializes the node.
        /// </summary>
        public DetailViewNode()
        {
			displayAttributes = new Hashtable();
        }

        /// <summary>
        /// Update single row's display attributes values.
        /// </summary>
        /// <param name="attributes">New attribute values.</param>
        public void UpdateDisplayAttributes(IDictionary attributes)
        {
            foreach (DictionaryEntry entry in attributes)
            {
                // Merge, not replace: keys absent from attributes keep their old values and a
                // repeated key is overwritten, so {a:1,b:2} updated with {b:3} gives {a:1,b:3}.
                displayAttributes[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Returns the node's own table, so writes through it change this row directly.
        /// </summary>
        public IDictionary DisplayAttributes
        {
            get
            {
                return displayAttributes;
            }
        }

        public IDisplayAttributeDefinition[] DisplayAttributeDefinitions
        {
            get
            {
                return new IDisplayAttributeDefinition[0];
            }
        }

        public IDisplayNode Clone()
        {
            DetailViewNode clone = new DetailViewNode();
            // Only the table is new; reference-type values are shared with the original row.
            clone.UpdateDisplayAttributes(displayAttributes);
            return clone;
        }
    }
}
