/*
 * Lists the states that OnStateChange reports, with the implicit values 0, 1 and 2.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace JalvoVan.Std.Interop.JalvoVan.SmartGatewayInboundProcessor
{
    [Guid("0A590094-09A9-49D0-8E5F-FFFC590C9E44")]
    public enum SmartGatewayInboundProcessorStateEnum
    {
        ipsCreated,
        ipsWaiting,
        ipsProcessing,
    }
}
