/*
 * Evaluation result contract in which only RootReplaced is writable through the interface.
 */
namespace JalvoVan.Std.VC.Common
{
    internal interface IEvaluationReport : IReport<IReportItem>
    {
        IFileInfoCollection FilesToEvaluate { get; }
        bool TreeChanged { get; }
        bool RootReplaced { get; set; }
    }
}
