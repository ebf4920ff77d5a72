/*
 * COM-visible internal configuration contract exposing a database alias and password, with Init
 * receiving untyped gateway log and monitor objects.
 */
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Gateway.Interfaces.Internal
{
    [Guid("F29C926E-A1E2-423f-A0C2-13DB5713F4FF")] 
    [ComVisible(true)]
    public interface ISmGatewayConfigRaw
    {
        [DispId(1)] string DatabaseAlias { get; }
        [DispId(2)] string DatabasePassword { get; }
        [DispId(3)] void Init(object gatewayLog, object gatewayMonitor);
    }
}
