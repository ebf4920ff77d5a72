using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartMenu {
public interface ISmMenuItems {}
}