using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartServerHook {
public enum ErrorCodeEnum { X }
public interface IMultiLevelBOMReportUI {}
}