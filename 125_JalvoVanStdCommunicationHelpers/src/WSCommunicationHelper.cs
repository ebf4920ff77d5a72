/*
 * Helper returned for the WS value; GetService throws a plain Exception on every call.
 */
using System;

namespace JalvoVan.Std.Communication.Helpers
{
    class WSCommunicationHelper : IServiceCommunicationHelper
    {

        public T GetService<T>(ICommunicationData info)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
