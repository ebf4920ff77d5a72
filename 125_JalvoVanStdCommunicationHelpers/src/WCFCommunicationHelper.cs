/*
 * Helper returned for the WCF value; GetService throws NotImplementedException on every call,
 * whatever info is passed.
 */
using System;

namespace JalvoVan.Std.Communication.Helpers
{
    class WCFCommunicationHelper : IServiceCommunicationHelper
    {

        public T GetService<T>(ICommunicationData info)
        {
            throw new NotImplementedException("GetService not implemented for WCF");
        }
    }
}
