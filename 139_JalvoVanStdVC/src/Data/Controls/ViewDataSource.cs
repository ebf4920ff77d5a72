/*
 * Binds an object-based data source to view mode: each of its four constructors forwards its
 * arguments unchanged to a base constructor, adding ProfileCardMode.View as the last argument.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.Data.Controls
{
    class ViewDataSource : ObjectBasedDataSource
    {
        public ViewDataSource(ISmObject mainObject) : base(mainObject, ProfileCardMode.View)
        {

        }

        /// <summary>
        /// Adds a node and box type, but no linked object.
        /// </summary>
        public ViewDataSource(ISmObject mainObject, ISmNode smNode, BoxTypeEnum boxType)
            : base(mainObject, smNode, boxType, ProfileCardMode.View)
        {

        }

        public ViewDataSource(ISmObject mainObject, ISmObject linkObject)
            : base(mainObject, linkObject, ProfileCardMode.View)
        {

        }

        /// <summary>
        /// Passes the linked object together with the node and box type.
        /// </summary>
        public ViewDataSource(ISmObject mainObject, ISmObject linkObject, ISmNode smNode, BoxTypeEnum boxType)
            : base(mainObject, linkObject, smNode, boxType, ProfileCardMode.View)
        {

        }
    }
}
