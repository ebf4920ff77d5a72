using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartInternal {
public enum ErrorCategoryEnum { X }
public interface ISmRawUserAccountManagement {}
[ComImport, Guid("00000000-0000-0000-0000-852288197903"), CoClass(typeof(SmUserAccountManagementClass))] public interface SmUserAccountManagement {}
public class SmUserAccountManagementClass : SmUserAccountManagement {}
}