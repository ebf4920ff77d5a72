/*
 * Report of update items that says whether any recorded an update.
 */
namespace JalvoVan.Std.VC.Common
{
    internal interface IUpdateReport : IReport<IUpdateReportItem>
    {
        bool Updated { get; }
    }
}
