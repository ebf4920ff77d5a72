using System; using System.Runtime.InteropServices;
namespace JalvoVan.Std.Interop.JalvoVan.SmartFlow {
public interface ISmFlowProcess {}
public interface ISmFlowQueueItem {}
public interface ISmFlowRepresentation {}
public interface ISmFlowStore {}
public interface ISmFlowchart {}
public interface ISmNode {}
[ComImport, Guid("00000000-0000-0000-0000-548932977942"), CoClass(typeof(SmNodeClass))] public interface SmNode {}
public class SmNodeClass : SmNode {}
public interface ISmNodes {}
[ComImport, Guid("00000000-0000-0000-0000-346643620744"), CoClass(typeof(SmNodesClass))] public interface SmNodes {}
public class SmNodesClass : SmNodes {}
public interface ISmNodesCoordinates {}
public interface ISmProcessHistory {}
public interface ISmTask {}
public enum BoxTypeEnum { X }
public enum FlowEventsEnum { X }
public enum ViewSubTypeEnum { X }
public enum ResponseTypeEnum { X }
}