/*
 * Holds one component's name and its editable and IsPrimery flags, as listed in a CatalogInfo. The
 * public properties are set-only, and the values can be read back only through the explicit
 * IComponentInfo members, so readers need an IComponentInfo reference.
 */
namespace JalvoVan.Std.Integration.Common
{
    public class ComponentInfo : IComponentInfo
    {
        private string componentName;
        private bool isEditable;
        private bool isPrimery;

        /// <summary>
        /// All three values are stored as given; a null name is kept and returned unchanged.
        /// </summary>
        public ComponentInfo(string componentName, bool isEditable, bool isPrimery)
        {
            this.componentName = componentName;
            this.isEditable = isEditable;
            this.isPrimery = isPrimery;
        }

        #region IComponentInfo Members

        public string ComponentName
        {
            set 
            {
                componentName = value;
            }
        }

        public bool IsEditable
        {
            set
            {
                isEditable = value;
            }
        }

        public bool IsPrimery
        {
            set
            {
                isPrimery = value;
            }
        }



        string IComponentInfo.ComponentName
        {
            get
            {
                return componentName;
            }
        }

        bool IComponentInfo.IsEditable
        {
            get
            {
                return isEditable;
            }
        }

        bool IComponentInfo.IsPrimery
        {
            get
            {
                return isPrimery;
            }
        }


        #endregion
    }
}
