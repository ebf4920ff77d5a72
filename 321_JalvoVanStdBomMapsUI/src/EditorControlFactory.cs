/*
 * Maps an attribute definition's type to a new value editor, with LogicValue as the item type of
 * the choice editors. Lookup attributes reuse the yes/no editor: its items are cleared, then
 * refilled with one LogicValue per lookup entry, keeping the entry's key and showing its value.
 */
using System.Collections;
using JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI
{
    /// <summary>A choice of a yes/no or lookup editor: Key is the value kept, the text is shown.</summary>
    public class LogicValue
    {
        /// <summary>
        /// Keys are the strings bool.TrueString and bool.FalseString, "True" and "False", not boxed
        /// bool values.
        /// </summary>
        public static readonly LogicValue Yes = new LogicValue(bool.TrueString, "Yes");
        public static readonly LogicValue No = new LogicValue(bool.FalseString, "No");

        private readonly string text;

        public LogicValue(object key, string text)
        {
            Key = key;
            this.text = text;
        }

        public object Key { get; private set; }

        /// <summary>
        /// Controls that show items through ToString display this caption rather than Key.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>Gives the default value editor that fits the attribute's type.</summary>
    public class EditorControlFactory : IEditorControlFactory
    {
        private readonly ILookupFactory lookupFactory;
        private readonly IReferenceFactory referenceFactory;

        public EditorControlFactory(ILookupFactory lookupFactory, IReferenceFactory referenceFactory)
        {
            this.lookupFactory = lookupFactory;
            this.referenceFactory = referenceFactory;
        }

        public IEditorControlUI CreateEditorControl(IAttributeDefinition attributeDefinition)
        {
            // Any attribute type without a case here falls through to the plain text editor.
            switch (attributeDefinition.AttributeType.Type)
            {
                case AttributeTypeEnum.Boolean:
                    return new BooleanEditorControl();
                case AttributeTypeEnum.Date:
                    return new DateEditorControl();
                case AttributeTypeEnum.Text:
                    return new MemoEditorControl();
                case AttributeTypeEnum.Reference:
                    return new ReferenceToClassEditorControl(referenceFactory);
                case AttributeTypeEnum.Lookup:
                    BooleanEditorControl lookupControl = new BooleanEditorControl();
                    // Clearing first leaves only the lookup's entries, whatever items a new yes/no
                    // editor starts with.
                    lookupControl.Items.Clear();
                    ILookup lookup = lookupFactory.GetLookup(attributeDefinition);
                    // A null lookup gives an editor with no choices; entries come in the lookup's
                    // enumeration order, and a null value shows as an empty string.
                    if (lookup != null)
                        foreach (DictionaryEntry entry in lookup)
                            lookupControl.Items.Add(new LogicValue(entry.Key, System.Convert.ToString(entry.Value)));
                    return lookupControl;
            }
            return new TextEditorControl();
        }
    }
}
