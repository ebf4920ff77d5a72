/*
 * Binds an object-based data source to update mode by passing ProfileCardMode.Update to each base
 * constructor call it makes.
 */
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartFlow;

namespace JalvoVan.Std.VC.Data.Controls
{
    class UpdateDataSource : ObjectBasedDataSource
    {
        public UpdateDataSource(ISmObject mainObject) : base(mainObject, ProfileCardMode.Update)
        {

        }

        /// <summary>
        /// Also passes a linked object alongside the main one.
        /// </summary>
        public UpdateDataSource(ISmObject mainObject, ISmObject linkObject)
            : base(mainObject, linkObject, ProfileCardMode.Update)
        {

        }
    }
}
