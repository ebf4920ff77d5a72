/*
 * Report item tied to a named setting that records whether it was updated.
 */
using System;
namespace JalvoVan.Std.VC.Common
{
    internal interface IUpdateReportItem : IReportItem, IEquatable<IReportItem>
    {
        bool Updated { get; }
        string SettingName { get; }
    }
}
