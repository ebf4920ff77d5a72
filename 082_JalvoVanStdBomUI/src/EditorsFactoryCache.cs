/*
 * Wraps another editor factory and reuses what it returns. The inner factory builds each attribute
 * definition's editor once, and later calls get that same editor back. A single combo-box editor
 * is created lazily and then shared. Dispose casts every cached editor to IDisposable, disposes
 * it, and drops the dictionary, so the cache holds nothing afterwards.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.Bom;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.UI
{
    public class EditorsFactoryCache : IEditorsFactory
    {
        private readonly IEditorsFactory editorsFactory;
        private Dictionary<IAttributeDefinition, IEditor> editorsRepository;
        private IMaskEditor catalogEditor;

        public EditorsFactoryCache(IEditorsFactory editorsFactory)
        {
            this.editorsFactory = editorsFactory;
            editorsRepository = new Dictionary<IAttributeDefinition, IEditor>();
        }

        public IEditor GetEditor(IAttributeDefinition attributeDefinition)
        {
            IEditor editor;
            // Keys are matched by the attribute definition's own Equals and GetHashCode, so
            // definitions that compare equal share one editor.
            if (editorsRepository.ContainsKey(attributeDefinition))
                editor = editorsRepository[attributeDefinition];
            else
            {
                editor = editorsFactory.GetEditor(attributeDefinition);
                editorsRepository[attributeDefinition] = editor;
            }
            return editor;
        }

        public IMaskEditor GetComboBoxEditor(bool allowCustomValues)
        {
            // The editor is built on the first call only; later calls get it back whatever
            // allowCustomValues they pass.
            if (catalogEditor == null)
                catalogEditor = editorsFactory.GetComboBoxEditor(allowCustomValues);
            return catalogEditor;
        }

        public void Dispose()
        {
            foreach (IEditor editor in editorsRepository.Values)
                ((IDisposable) editor).Dispose();
            editorsRepository.Clear();
            editorsRepository = null;
            if (catalogEditor != null)
                ((IDisposable) catalogEditor).Dispose();
            catalogEditor = null;
        }
    }
}
