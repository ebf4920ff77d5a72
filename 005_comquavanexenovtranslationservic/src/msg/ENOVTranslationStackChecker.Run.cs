using System;
using com.quavanex.enovtranslationservices.exceptions;

namespace com.quavanex.enovtranslationservices.msg
{
	public partial class ENOVTranslationStackChecker
	{
		/// <summary>
		/// Forever: refreshes the DTU servers, then hands each queued request to an executor thread
		/// (a request that cannot be executed gets its exception and is released).
		/// </summary>
		public virtual void run()
		{
			while (true)
			{
				manageServersLifeCycle();
				stack.rewind();
				ENOVTranslationRequest request = stack.isEmpty() ? null : stack.get();
				if (request == null)
				{
					java.lang.Thread.sleep(100);
					continue;
				}
				stack.remove(request);
				java.util.Hashtable servers = new java.util.Hashtable();
				foreach (System.Collections.DictionaryEntry e in commandServers)
					servers.put(e.Key, e.Value);
				try
				{
					new java.lang.Thread(new ENOVDTUExecutor(request, servers)).start();
				}
				catch (ResponseException e)
				{
					request.setException(e);
					lock (request)
					{
						com.ms.vjsharp.lang.ObjectImpl.notify(request);
					}
				}
			}
		}
	}
}
