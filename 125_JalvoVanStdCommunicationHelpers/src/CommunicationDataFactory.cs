/*
 * Builds the data objects that the communication helpers consume; each method returns a fresh
 * instance wrapping its arguments, and callers pass it to the helper for the same framework.
 */
namespace JalvoVan.Std.Communication.Helpers
{
    public class CommunicationDataFactory
    {
        public ICommunicationData CreateRemotingCommunicationData(string url)
        {
            return new RemotingCommunicationData(url);
        }

        public ICommunicationData CreateWCFCommunicationData(string url, string binding)
        {
            return new WCFCommunicationData(url, binding);
        }

        public ICommunicationData CreateWSCommunicationData()
        {
            return new WSCommunicationData();
        }
    }
}
