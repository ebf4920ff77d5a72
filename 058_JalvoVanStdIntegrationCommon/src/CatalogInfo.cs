/*
 * Carries a catalog file's name, its state flags, an id string and the component entries passed
 * in, for readers that use it through ICatalogInfo. The public properties only write, and every
 * read goes through the explicit ICatalogInfo members, so code holding a CatalogInfo reference
 * must cast to the interface to read back what it set. The component list is fixed at construction
 * and handed out as a new array on each read.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    public class CatalogInfo : ICatalogInfo
    {
        private string fileName;
        private bool isEditable;
        private bool isDirty;
        private bool isReadOnly;
        private string fileId;
        bool fcExists;
        bool cadExists;
        System.Collections.Generic.List<IComponentInfo> componentInfo;

        /// <summary>
        /// Copies the array's elements into a private list, so later changes to the caller's array
        /// are not seen; a null array makes AddRange throw ArgumentNullException.
        /// </summary>
        public CatalogInfo(string fileName, IComponentInfo[] componentInfo)
        {
            this.fileName = fileName;
            this.componentInfo = new System.Collections.Generic.List<IComponentInfo>();
            this.componentInfo.AddRange(componentInfo);
        }

        public bool IsEditable
        {
            set
            {
                isEditable = value;
            }
        }

        public bool IsDirty
        {
            set
            {
                isDirty = value;
            }
        }

        public bool IsReadOnly
        {
            set
            {
                isReadOnly = value;
            }
        }

        public string FileId
        {
            set
            {
                fileId = value;
            }
        }

        public bool FCExists
        {
            set
            {
                fcExists = value;
            }
        }

        public bool CadExists
        {
            set
            {
                cadExists = value;
            }
        }


        string ICatalogInfo.FileName
        {
            get
            {
                return fileName;
            }
        }

        bool ICatalogInfo.IsEditable
        {
            get
            {
                return isEditable;
            }
        }

        bool ICatalogInfo.IsDirty
        {
            get
            {
                return isDirty;
            }
        }

        bool ICatalogInfo.IsReadOnly
        {
            get
            {
                return isReadOnly;
            }
        }

        string ICatalogInfo.FileId
        {
            get
            {
                return fileId;
            }
        }


        bool ICatalogInfo.FCExists
        {
            get
            {
                return fcExists;
            }
        }


        bool ICatalogInfo.CadExists
        {
            get
            {
                return cadExists;
            }
        }


        /// <summary>
        /// ToArray gives a fresh array on each call, so replacing its slots leaves the stored list
        /// unchanged; the IComponentInfo objects themselves are shared, not copied.
        /// </summary>
        public IComponentInfo[] ComponentInfo
        {
            get
            {
                return componentInfo.ToArray();
            }
        }
    }
}
