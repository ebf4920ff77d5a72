// The rest of the About control's interop (tlbimp emits these beside the types in SmartAboutDialog.cs): the
// coclass interface and the event interface with its connection-point provider.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace SmartAboutDialog
{
	/// <summary>
	/// The CoClass and ComImport pair lets C# code write new JalvovanAbout() and get a
	/// JalvovanAboutClass instance that exposes both the methods and the events.
	/// </summary>
	[Guid("11EAA46A-533E-425E-82A5-C3FD3EC61D5A")]
	[CoClass(typeof(JalvovanAboutClass))]
	[ComImport]
	public interface JalvovanAbout : IJalvovanAbout, IJalvovanAboutEvents_Event
	{
	}

	/// <summary>The coclass's events (the runtime connects them through IJalvovanAboutEvents_EventProvider).</summary>
	public partial class JalvovanAboutClass
	{
		/// <summary>
		/// These extern events have no C# body. The runtime supplies their add and remove through
		/// the provider named on IJalvovanAboutEvents_Event.
		/// </summary>
		public virtual extern event IJalvovanAboutEvents_OnActivateEventHandler OnActivate;
		public virtual extern event IJalvovanAboutEvents_OnClickEventHandler OnClick;
		public virtual extern event IJalvovanAboutEvents_OnCreateEventHandler OnCreate;
		public virtual extern event IJalvovanAboutEvents_OnDblClickEventHandler OnDblClick;
		public virtual extern event IJalvovanAboutEvents_OnDestroyEventHandler OnDestroy;
		public virtual extern event IJalvovanAboutEvents_OnDeactivateEventHandler OnDeactivate;
		public virtual extern event IJalvovanAboutEvents_OnKeyPressEventHandler OnKeyPress;
		public virtual extern event IJalvovanAboutEvents_OnPaintEventHandler OnPaint;
	}

	/// <summary>
	/// ComEventInterface tells the runtime which source interface the events map to and which class
	/// to create as the provider for a COM object.
	/// </summary>
	[ComEventInterface(typeof(IJalvovanAboutEvents), typeof(IJalvovanAboutEvents_EventProvider))]
	[TypeLibType(16)]
	[ComVisible(false)]
	public interface IJalvovanAboutEvents_Event
	{
		event IJalvovanAboutEvents_OnActivateEventHandler OnActivate;
		event IJalvovanAboutEvents_OnClickEventHandler OnClick;
		event IJalvovanAboutEvents_OnCreateEventHandler OnCreate;
		event IJalvovanAboutEvents_OnDblClickEventHandler OnDblClick;
		event IJalvovanAboutEvents_OnDestroyEventHandler OnDestroy;
		event IJalvovanAboutEvents_OnDeactivateEventHandler OnDeactivate;
		event IJalvovanAboutEvents_OnKeyPressEventHandler OnKeyPress;
		event IJalvovanAboutEvents_OnPaintEventHandler OnPaint;
	}

	/// <summary>Advises one sink helper a handler on the control's connection point and unadvises it on removal.</summary>
	internal sealed class IJalvovanAboutEvents_EventProvider : IJalvovanAboutEvents_Event, IDisposable
	{
		/// <summary>
		/// The source object must implement IConnectionPointContainer, otherwise the constructor
		/// throws InvalidCastException.
		/// </summary>
		readonly IConnectionPointContainer container;
		/// <summary>
		/// Looked up on the first Add and reset to null by Dispose, so a later Add looks it up
		/// again.
		/// </summary>
		IConnectionPoint point;
		/// <summary>
		/// Holds one sink for each subscribed handler, and each sink keeps its own Advise cookie.
		/// </summary>
		readonly ArrayList sinks = new ArrayList();

		public IJalvovanAboutEvents_EventProvider(object source) { container = (IConnectionPointContainer)source; }

		void Add(Action<IJalvovanAboutEvents_SinkHelper> set)
		{
			// Add, Remove and Dispose all lock the same object, so the sink list and the
			// connection point stay consistent with each other.
			lock (this)
			{
				if (point == null) { Guid iid = typeof(IJalvovanAboutEvents).GUID; container.FindConnectionPoint(ref iid, out point); }
				// A new sink has only one delegate field set, so it forwards exactly one event.
				IJalvovanAboutEvents_SinkHelper sink = new IJalvovanAboutEvents_SinkHelper();
				set(sink);
				int cookie;
				point.Advise(sink, out cookie);
				sink.m_dwCookie = cookie;
				// The sink is listed only after Advise has succeeded, so a failed Advise leaves
				// nothing to unadvise.
				sinks.Add(sink);
			}
		}

		void Remove(Func<IJalvovanAboutEvents_SinkHelper, bool> holds)
		{
			lock (this)
			{
				foreach (IJalvovanAboutEvents_SinkHelper sink in sinks)
				{
					// When no sink matches, Remove does nothing.
					if (!holds(sink)) continue;
					sinks.Remove(sink);
					point.Unadvise(sink.m_dwCookie);
					// Returning right after sinks.Remove stops the enumeration of the changed
					// ArrayList. Subscribing a handler twice creates two sinks, and each removal
					// drops one of them.
					return;
				}
			}
		}

		/// <summary>
		/// Delegate Equals compares target and method, so an equal delegate instance removes a
		/// handler that was added through a different instance.
		/// </summary>
		public event IJalvovanAboutEvents_OnActivateEventHandler OnActivate { add { Add(s => s.m_OnActivateDelegate = value); } remove { Remove(s => Equals(s.m_OnActivateDelegate, value)); } }
		public event IJalvovanAboutEvents_OnClickEventHandler OnClick { add { Add(s => s.m_OnClickDelegate = value); } remove { Remove(s => Equals(s.m_OnClickDelegate, value)); } }
		public event IJalvovanAboutEvents_OnCreateEventHandler OnCreate { add { Add(s => s.m_OnCreateDelegate = value); } remove { Remove(s => Equals(s.m_OnCreateDelegate, value)); } }
		public event IJalvovanAboutEvents_OnDblClickEventHandler OnDblClick { add { Add(s => s.m_OnDblClickDelegate = value); } remove { Remove(s => Equals(s.m_OnDblClickDelegate, value)); } }
		public event IJalvovanAboutEvents_OnDestroyEventHandler OnDestroy { add { Add(s => s.m_OnDestroyDelegate = value); } remove { Remove(s => Equals(s.m_OnDestroyDelegate, value)); } }
		public event IJalvovanAboutEvents_OnDeactivateEventHandler OnDeactivate { add { Add(s => s.m_OnDeactivateDelegate = value); } remove { Remove(s => Equals(s.m_OnDeactivateDelegate, value)); } }
		public event IJalvovanAboutEvents_OnKeyPressEventHandler OnKeyPress { add { Add(s => s.m_OnKeyPressDelegate = value); } remove { Remove(s => Equals(s.m_OnKeyPressDelegate, value)); } }
		public event IJalvovanAboutEvents_OnPaintEventHandler OnPaint { add { Add(s => s.m_OnPaintDelegate = value); } remove { Remove(s => Equals(s.m_OnPaintDelegate, value)); } }

		public void Dispose()
		{
			lock (this)
			{
				// Nothing was ever advised when the connection point was never looked up.
				if (point == null) return;
				foreach (IJalvovanAboutEvents_SinkHelper sink in sinks) point.Unadvise(sink.m_dwCookie);
				sinks.Clear();
				// Clearing the point lets a later subscription start over with a fresh lookup.
				point = null;
			}
		}
	}
}
