/*
 * Pairs a product view's caption with its integer ID, both fixed at construction and never changed
 * afterwards.
 */
using System;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanProductView :  IProductView 
    {
        private readonly string caption;
        private readonly int id;

        public JalvoVanProductView(string caption, int id)
        {
            this.caption = caption;
            this.id = id;
        }

        public string Caption
        {
            get { return caption; }
        }

        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// Two views are equal when their IDs match; the caption plays no part, and a null argument
        /// gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj != null)
                return ((IProductView)obj).ID.Equals(ID);

            return false;
        }

    }
}
