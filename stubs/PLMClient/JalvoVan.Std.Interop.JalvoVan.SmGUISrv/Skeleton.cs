using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmGUISrv {
public interface ISmGUIServices {}
[ComImport, Guid("00000000-0000-0000-0000-849341573442"), CoClass(typeof(SmGUIServicesClass))] public interface SmGUIServices {}
public class SmGUIServicesClass : SmGUIServices {}
public interface ISmGUIStore {}
public interface ISmRawGUIStore {}
public interface SmCommonGUI {}
}