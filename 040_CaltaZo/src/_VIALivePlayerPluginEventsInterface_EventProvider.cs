/*
 * Connects .NET delegates to the events of a COM object through its connection point. Each added
 * handler gets its own sink helper, which is advised on the connection point, and the returned
 * cookie is kept so that removing the handler can unadvise that same sink. The connection point
 * and the helper list are created on the first add and torn down when the last helper is removed.
 * Add and remove both lock on the instance.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace CaltaZo {
	internal sealed partial class _VIALivePlayerPluginEventsInterface_EventProvider
		: _VIALivePlayerPluginEventsInterface_Event, IDisposable {
		
		/// <summary>
		/// Set only by the constructor; the cast there throws if the object passed in does not
		/// implement IConnectionPointContainer.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		
		private void Init() {
			IConnectionPoint pPoint = null;
			Guid riid = new Guid( 0x75EE3390, 0x7BD8, 0x41AD, 0xBC, 0x9F, 0x7D, 0x23, 0x4F, 0x2F, 0x66, 0x6A );
			m_ConnectionPointContainer.FindConnectionPoint( ref riid, out pPoint );
			m_ConnectionPoint = pPoint;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		
		public void add_OnEvent( _VIALivePlayerPluginEventsInterface_OnEventEventHandler OnEventDelegate ) {
			Monitor.Enter( this );
			try {
				// A null connection point means this is the first subscription, or that every
				// earlier one has been removed.
				if ( m_ConnectionPoint == null ) { Init(); }
				_VIALivePlayerPluginEventsInterface_SinkHelper helper = new _VIALivePlayerPluginEventsInterface_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise( helper, out cookie ); 
				// The cookie is kept so that remove can unadvise exactly this sink.
				helper.m_dwCookie = cookie;
				helper.m_OnEventDelegate = OnEventDelegate;
				m_aEventSinkHelpers.Add( helper );
			} finally {
				Monitor.Exit( this );
			}
		}
		
		public void remove_OnEvent( _VIALivePlayerPluginEventsInterface_OnEventEventHandler OnEventDelegate ) {
			Monitor.Enter( this );
			try {
				if ( m_aEventSinkHelpers != null ) {
					int cnt = m_aEventSinkHelpers.Count;
					for( int i = 0; i < cnt; i++ ) {
						_VIALivePlayerPluginEventsInterface_SinkHelper helper = 
							(_VIALivePlayerPluginEventsInterface_SinkHelper)m_aEventSinkHelpers[i];
						// Only the first helper whose delegate equals the argument is removed; a
						// delegate that matches none is ignored.
						if ( helper.m_OnEventDelegate != null && helper.m_OnEventDelegate.Equals( OnEventDelegate ) ) {
							m_aEventSinkHelpers.RemoveAt( i );		
							m_ConnectionPoint.Unadvise( helper.m_dwCookie );
							// cnt is the count taken before RemoveAt, so 1 means the list is now
							// empty; nulling both fields lets the next add run Init again.
							if ( cnt == 1 ) {
								Marshal.ReleaseComObject( m_ConnectionPoint );
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			} finally {
				Monitor.Exit( this );
			}
		}
		public _VIALivePlayerPluginEventsInterface_EventProvider( object RCWObjectType ) {
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWObjectType;
		}
		public void Dispose() {
			Release();
			System.GC.SuppressFinalize( this );
		}
	}
}
