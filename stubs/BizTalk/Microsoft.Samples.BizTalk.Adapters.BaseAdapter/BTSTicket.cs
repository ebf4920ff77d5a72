// Stand-in for the COM class behind IBTSTicket (BizTalk's single sign-on ticket service, part 100's
// Microsoft.BizTalk.Interop file): sign-on services are not rebuilt and nothing creates it (public, as IBTSTicket names it).
namespace Microsoft.BizTalk.Interop
{
    public class BTSTicket
    {
    }
}
