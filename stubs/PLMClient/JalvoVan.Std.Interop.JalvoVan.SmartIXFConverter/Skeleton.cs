using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartIXFConverter {
public enum ExtractionLocationDefinitionEnum { X }
public interface ISmFileComponentLinkInternal {}
public interface ISmFileComponentLinksInternal {}
public interface ISmFileComponentObjectInternal {}
public interface ISmFileComponentObjectsInternal {}
public interface ISmFileComponentsInfoInternal {}
[ComImport, Guid("00000000-0000-0000-0000-977342000945"), CoClass(typeof(SmFileComponentsInfoInternalClass))] public interface SmFileComponentsInfoInternal {}
public class SmFileComponentsInfoInternalClass : SmFileComponentsInfoInternal {}
[ComImport, Guid("00000000-0000-0000-0000-953358546981"), CoClass(typeof(SmFileComponentsInfoReaderInternalClass))] public interface SmFileComponentsInfoReaderInternal {}
public class SmFileComponentsInfoReaderInternalClass : SmFileComponentsInfoReaderInternal {}
[ComImport, Guid("00000000-0000-0000-0000-133373257543"), CoClass(typeof(SmFileComponentsInfoWriterInternalClass))] public interface SmFileComponentsInfoWriterInternal {}
public class SmFileComponentsInfoWriterInternalClass : SmFileComponentsInfoWriterInternal {}
}