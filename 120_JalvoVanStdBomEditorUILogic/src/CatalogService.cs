/*
 * Holds a part catalog, a parent node type and a node type, and forwards mask searches to that
 * catalog only while switched on. TurnOn stores the three references and sets the flag. TurnOff
 * only clears the flag, so the references stay but Execute refuses until TurnOn runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// A temporary solution for catalog object,
    /// since specification was fast durring searching.
    /// It is better to create a catalog Add-In.
    /// </summary>
    public class CatalogService
    {
        private IPartCatalog partCatalog;
        private INodeType parentNodeType;
        private INodeType nodeType;
        private bool active;

        #region properties

        public bool Active
        {
            get { return this.active; }
        }

        #endregion

        public void TurnOff()
        {
            active = false;
        }

        public void TurnOn(IPartCatalog initPartCatalog, INodeType initParentNodeType, INodeType initNodeType)
        {
            partCatalog = initPartCatalog;
            parentNodeType = initParentNodeType;
            nodeType = initNodeType;
            active = true;
        }

        /// <summary>
        /// Throws when inactive, including before any TurnOn call. Otherwise it passes the stored
        /// node types, the caller's criteria and the result attribute names to the catalog as they
        /// are.
        /// </summary>
        public IPartCatalogItem[] Execute(IDictionary searchCriteria, string[] resultAttributes)
        {
            if (active)
            {
                return partCatalog.GetPartsByMask(parentNodeType, nodeType, searchCriteria, resultAttributes);
            }

            throw new Exception("Catalog service is inactive.");
        }
    }
}
