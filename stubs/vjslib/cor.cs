// Replacement for the J# runtime (vjslib): the com.ms.vjsharp attributes and helpers the decompiled J# code names.
using System;

namespace com.ms.vjsharp.cor
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaFlags : Attribute { public readonly int flags; public JavaFlags(int flags) { this.flags = flags; } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaThrownExceptions : Attribute { public readonly string exceptions; public JavaThrownExceptions(string exceptions) { this.exceptions = exceptions; } }
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class JavaInterfaces : Attribute { public readonly string interfaces; public JavaInterfaces(string interfaces) { this.interfaces = interfaces; } }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class JavaInterface : Attribute { }
    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerAttribute : Attribute { }
    /// <summary>Marker base of J# classes.</summary>
    public class VJBase { }
    public class Session { }
    public class Reference { }
    public class Cardinal { }
}

namespace com.ms.vjsharp.util
{
    public static class Utilities
    {
        /// <summary>J# ran this after main() returned; nothing is left to clean up here.</summary>
        public static void cleanupAfterMainReturns() { }
    }
}

namespace com.ms.vjsharp { internal static class Namespace { } }
namespace com.ms.icor { internal static class Namespace { } }
namespace com.ms.dll { internal static class Namespace { } }
namespace com.ms.com { internal static class Namespace { } }
namespace com.ms.win32 { public static class ole32 { } }
namespace Microsoft.VisualJ.Runtime { internal static class Namespace { } }
