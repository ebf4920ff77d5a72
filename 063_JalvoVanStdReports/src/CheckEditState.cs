/*
 * Reuses the shared PLMDB edit-state check under the reports namespace without adding any
 * behaviour.
 */
namespace JalvoVan.Std.Reports
{
    public class CheckEditState : JalvoVan.Solutions.PLMDB.CheckEditState
    {
        public CheckEditState() : base() { }
    }
}
