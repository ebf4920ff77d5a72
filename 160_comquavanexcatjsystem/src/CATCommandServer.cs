using System;
using System.Threading;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// A named queue of messages between the server and the worker processes that serve it. A worker
	/// takes messages with receive(), which also records it is alive (lastPing, ms).
	/// </summary>
	public class CATMessageQueue
	{
		private static java.util.Hashtable _queues = new java.util.Hashtable();

		public long lastPing;
		private string _name;
		private System.Collections.Generic.Queue<object> _messages = new System.Collections.Generic.Queue<object>();

		private CATMessageQueue(string iName)
		{
			_name = iName;
		}

		/// <summary>The queue iName, made on first use.</summary>
		public static CATMessageQueue getQueue(string iName)
		{
			lock (_queues)
			{
				CATMessageQueue q = (CATMessageQueue)_queues.get(iName);
				if (q == null)
					_queues.put(iName, q = new CATMessageQueue(iName));
				return q;
			}
		}

		public static java.util.Vector listQueues()
		{
			lock (_queues)
			{
				java.util.Vector v = new java.util.Vector();
				for (java.util.Enumeration e = _queues.elements(); e.hasMoreElements(); )
					v.addElement(e.nextElement());
				return v;
			}
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual void post(object iMessage)
		{
			lock (_messages)
			{
				_messages.Enqueue(iMessage);
				Monitor.PulseAll(_messages);
			}
		}

		/// <summary>The next message, waiting up to iTimeout ms; null if none came.</summary>
		public virtual object receive(long iTimeout)
		{
			lastPing = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;
			lock (_messages)
			{
				if (_messages.Count == 0)
					Monitor.Wait(_messages, TimeSpan.FromMilliseconds(iTimeout));
				return _messages.Count == 0 ? null : _messages.Dequeue();
			}
		}
	}

	/// <summary>
	/// A command server reached through the message queue of its name: execute posts a Request and
	/// waits for the worker's reply.
	/// </summary>
	public class CATCommandServer
	{
		private string _name;

		public CATCommandServer(string iName)
		{
			_name = iName;
		}

		public virtual string getName()
		{
			return _name;
		}

		public virtual int getCPUMHz()
		{
			return 0;
		}

		public virtual int getMemoryMB()
		{
			return 0;
		}

		public virtual int getOS()
		{
			return 0;
		}

		public virtual bool supportsSource(string iSource)
		{
			return false;
		}

		public virtual int countSupportedSources()
		{
			return 0;
		}

		/// <summary>Throws CATRuntimeError when no reply comes within iTimeOut ms.</summary>
		public virtual sbyte[] execute(string iCommand, sbyte[] iArgs, object iAffinity, int iTimeOut)
		{
			Request r = new Request(iCommand, iArgs, iAffinity);
			CATMessageQueue.getQueue(_name).post(r);
			return r.waitReply(iTimeOut, _name);
		}

		public virtual string execute(string iCommand, string iArgs, object iAffinity, int iTimeOut)
		{
			sbyte[] reply = execute(iCommand, iArgs == null ? null : (sbyte[])(Array)System.Text.Encoding.UTF8.GetBytes(iArgs), iAffinity, iTimeOut);
			return reply == null ? null : System.Text.Encoding.UTF8.GetString((byte[])(Array)reply);
		}

		/// <summary>A command waiting in the queue for a worker's reply.</summary>
		public class Request
		{
			private string _command;
			private sbyte[] _args;
			private object _affinity;
			private sbyte[] _reply;
			private bool _answered;

			public Request(string iCommand, sbyte[] iArgs, object iAffinity)
			{
				_command = iCommand;
				_args = iArgs;
				_affinity = iAffinity;
			}

			public virtual string getCommand() { return _command; }
			public virtual sbyte[] getArgs() { return _args; }
			public virtual object getAffinity() { return _affinity; }

			public virtual void reply(sbyte[] iReply)
			{
				lock (this)
				{
					_reply = iReply;
					_answered = true;
					Monitor.PulseAll(this);
				}
			}

			internal sbyte[] waitReply(int iTimeOut, string iName)
			{
				lock (this)
				{
					if (!_answered)
						Monitor.Wait(this, iTimeOut);
					if (!_answered)
						throw new CATRuntimeError("No reply from command server " + iName + " within " + iTimeOut + " ms");
					return _reply;
				}
			}
		}
	}
}
