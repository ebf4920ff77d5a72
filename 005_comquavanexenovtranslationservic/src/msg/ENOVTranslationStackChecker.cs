/*
 * Keeps a table of ENOVCommandServer objects, keyed by message queue name, in step with the queues
 * CATMessageQueue lists. Queues not pinged within the last 20000 ms are left out, and the
 * remaining names are cut at their first dot and deduplicated. The table then loses keys that
 * vanished and gains a new server for each new name.
 */
using System;
using com.ms.vjsharp.lang;
using com.quavanex.catjsystem;
namespace com.quavanex.enovtranslationservices.msg
{
	#region CATIA Usage
//- CATIA.Use      CATMessageQueue             Instanciation
	#endregion CATIA Usage

	#region CATIA Members
	public partial class ENOVTranslationStackChecker:java.lang.Runnable
	{
		private ENOVTranslationStack stack;
		private System.Collections.Hashtable commandServers;

		#region Methods
		public ENOVTranslationStackChecker(ENOVTranslationStack s)
		{
			stack = s;
			commandServers = new System.Collections.Hashtable();
		}

		private void  manageServersLifeCycle()
		{
			java.util.Vector v = CATMessageQueue.listQueues();
			if ((v != null) && (v.size() > 0))
			{
				long now = java.lang.System.currentTimeMillis();
				for (int i = 0; i < v.size(); i++)
				{
					CATMessageQueue q = (CATMessageQueue) v.elementAt(i);
					// A queue pinged 25000 ms ago is dropped and one pinged exactly 20000 ms ago
					// is kept; i-- makes the element that moved into index i get checked next.
					if (q.lastPing + 20000 < now)
					{
						v.removeElementAt(i);
						i--;
					}
				}
			}
						
			System.String[] keys = getSimplifiedQueuesNames(v);
			if ((keys != null) && (keys.Length > 0))
			{
				// Iterating over a clone lets entries be removed from commandServers without
				// disturbing the enumeration.
				System.Collections.Hashtable keys2 = (System.Collections.Hashtable) commandServers.Clone();
			
				
				System.Collections.IEnumerator enumeration = keys2.Keys.GetEnumerator();
				while (enumeration.MoveNext())
				{
					System.String key = (System.String) enumeration.Current;
					bool exists = false;
					for (int i = (0); i < keys.Length; i++)
						if (keys[i].Equals(key))
							exists = true;

					if (!exists)
						commandServers.Remove(key);
				}
				
				for (int j = (0); j < keys.Length; j++)
				{
					if (!commandServers.ContainsKey(keys[j]))
						commandServers.Add(keys[j], new ENOVCommandServer(keys[j]));
				}
				
				keys2 = null;
			}
			else
			{
				// With no live queues, every server is dropped by replacing the table.
				if (commandServers.Count > 0)
					commandServers = new System.Collections.Hashtable();
			}
		}

		private System.String[] getSimplifiedQueuesNames(java.util.Vector queuesNames)
		{
			if ((queuesNames == null) || (queuesNames.size() == 0))
				return null;
			
			System.Collections.ArrayList names = new System.Collections.ArrayList();
			for (int i = (0); i < queuesNames.size(); i++)
			{
				System.String tmp = ((CATMessageQueue) queuesNames.elementAt(i)).getName();
				// Names sharing the part before the first dot collapse into one key, so queues
				// srv.1 and srv.2 yield a single srv, kept in first-seen order.
				if (tmp.IndexOf('.') != -1)
					tmp = tmp.Substring(0, (tmp.IndexOf('.')) - (0));
				
				if (!names.Contains(tmp))
					names.Add(tmp);
			}
			
			System.String[] val = new System.String[names.Count];
			names.CopyTo(val);
			return val;
		}
		#endregion
	}
	#endregion
}
