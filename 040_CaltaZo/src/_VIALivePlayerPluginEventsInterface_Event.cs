// The rest of the CaltaZo event interop (tlbimp emits these beside the event provider): the event
// interface, its delegate, the sink that the connection point calls, and the provider's release.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Enterprise.Tests")]

namespace CaltaZo {
	public delegate void _VIALivePlayerPluginEventsInterface_OnEventEventHandler( string EventName, string EventParams );

	[ComVisible( false )]
	public interface _VIALivePlayerPluginEventsInterface_Event {
		event _VIALivePlayerPluginEventsInterface_OnEventEventHandler OnEvent;
	}

	[ComImport, Guid( "75EE3390-7BD8-41AD-BC9F-7D234F2F666A" ), InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	public interface _VIALivePlayerPluginEventsInterface {
		[DispId( 1 )] void OnEvent( string EventName, string EventParams );
	}

	[ClassInterface( ClassInterfaceType.None )]
	public sealed class _VIALivePlayerPluginEventsInterface_SinkHelper : _VIALivePlayerPluginEventsInterface {
		public _VIALivePlayerPluginEventsInterface_OnEventEventHandler m_OnEventDelegate;
		public int m_dwCookie;

		public void OnEvent( string EventName, string EventParams ) {
			if ( m_OnEventDelegate != null ) { m_OnEventDelegate( EventName, EventParams ); }
		}
	}

	internal sealed partial class _VIALivePlayerPluginEventsInterface_EventProvider {
		event _VIALivePlayerPluginEventsInterface_OnEventEventHandler _VIALivePlayerPluginEventsInterface_Event.OnEvent {
			add { add_OnEvent( value ); }
			remove { remove_OnEvent( value ); }
		}

		~_VIALivePlayerPluginEventsInterface_EventProvider() { Release(); }

		// Unadvises every sink still connected and lets the connection point go.
		private void Release() {
			System.Threading.Monitor.Enter( this );
			try {
				if ( m_ConnectionPoint != null ) {
					foreach ( _VIALivePlayerPluginEventsInterface_SinkHelper helper in m_aEventSinkHelpers ) {
						m_ConnectionPoint.Unadvise( helper.m_dwCookie );
					}
					if ( Marshal.IsComObject( m_ConnectionPoint ) ) { Marshal.ReleaseComObject( m_ConnectionPoint ); }
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			} finally {
				System.Threading.Monitor.Exit( this );
			}
		}
	}
}
