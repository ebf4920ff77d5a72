/*
 * Generic model object that holds children of type T in a dictionary keyed by each child's Name.
 * Add uses Dictionary.Add, so a duplicate name throws ArgumentException and a null name throws
 * ArgumentNullException.
 */
using System.Collections.Generic;

namespace Jalvovan.Std.Applications.DataModelDesign.DBLayer
{
    internal class ModelObjects<T> : ModelObject where T : ModelObject
    {
        private Dictionary<string, T> modelObjectList;

        public ModelObjects(BaseModel model, ModelObject owner)
            : this("", model, owner)
        {
        }

        public ModelObjects(string name, BaseModel model, ModelObject owner)
            : base(name, model, owner)
        {
            this.modelObjectList = new Dictionary<string, T>();
        }

        public void Add(T modelObject)
        {
            this.modelObjectList.Add(modelObject.Name, modelObject);
        }

        internal void Clear()
        {
            this.modelObjectList.Clear();
        }

        /// <summary>
        /// Returns the live dictionary, so changes made through it affect this collection.
        /// </summary>
        public Dictionary<string, T> ModelObjectList
        {
            get
            {
                return this.modelObjectList;
            }
        }
    }
}
