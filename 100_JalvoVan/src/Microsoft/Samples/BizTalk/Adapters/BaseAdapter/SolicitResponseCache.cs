/*
 * Maps a solicit message's ID to its response message, so the response can be looked up later.
 */
using System;
using System.Collections;
using Microsoft.BizTalk.Message.Interop;

namespace Microsoft.Samples.BizTalk.Adapters.BaseAdapter
{
	internal class SolicitResponseCache
	{
		private Hashtable _cache = new Hashtable();

		public SolicitResponseCache()
		{
		}

		public void Register(IBaseMessage solicitMessage, IBaseMessage responseMessage)
		{
			Guid messageId = solicitMessage.MessageID;
			// Hashtable.Add throws ArgumentException if this message ID is already registered.
			_cache.Add(messageId, responseMessage);
		}

		public IBaseMessage GetResponseMessage(IBaseMessage solicitMessage)
		{
			Guid messageId = solicitMessage.MessageID;
			// An unregistered ID returns null.
			return (IBaseMessage)_cache[messageId];
		}
	}
}
