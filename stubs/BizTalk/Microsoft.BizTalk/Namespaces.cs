// Namespaces of the BizTalk host assemblies that part 100 imports but takes no type from; each holds only this marker.
namespace Microsoft.BizTalk.Streaming { public static class NamespaceMarker { } }
namespace Microsoft.BizTalk.RuleEngineExtensions { public static class NamespaceMarker { } }
namespace Microsoft.BizTalk.Interop.Component { public static class NamespaceMarker { } }
