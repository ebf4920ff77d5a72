/*
 * Maps a CommunicationFrameworkEnum value to a helper; each call builds a new instance with no
 * caching, and callers must pair it with matching data, since the Remoting helper accepts only
 * RemotingCommunicationData.
 */
using System;

namespace JalvoVan.Std.Communication.Helpers
{
    public class CommunicationHelperFactory
    {

        public IServiceCommunicationHelper GetCommunicationHelper(CommunicationFrameworkEnum frameworkName)
        {

            IServiceCommunicationHelper helper = null;

            switch (frameworkName)
            {
                case CommunicationFrameworkEnum.Remoting:
                    helper = new RemotingCommunicationHelper();
                    break;
                case CommunicationFrameworkEnum.WCF:
                    helper = new WCFCommunicationHelper();
                    break;
                case CommunicationFrameworkEnum.WS:
                    helper = new WSCommunicationHelper();
                    break;
                // Reached only for values outside the three names, such as an integer cast like
                // (CommunicationFrameworkEnum)5, which the enum type allows.
                default:
                    throw new ApplicationException("Communication framework " + frameworkName.ToString() + " does not exist");
            }
            return helper;
        }
    }
}
