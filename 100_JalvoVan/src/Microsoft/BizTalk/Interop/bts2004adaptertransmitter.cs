using System;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.BizTalk;
using Microsoft.BizTalk.Interop;
using Microsoft.BizTalk.TransportProxy.Interop;
using Microsoft.BizTalk.Base;
using Microsoft.BizTalk.Agent.Interop;
using Microsoft.BizTalk.Message.Interop;
using Microsoft.BizTalk.RuleEngineExtensions;
using Microsoft.BizTalk.Component.Interop;
using Microsoft.BizTalk.Streaming;
using Microsoft.BizTalk.Interop.Component;
using Microsoft.Samples.BizTalk.Adapters.BaseAdapter;

namespace Microsoft.BizTalk.Interop
{
	/// <summary>
	/// Flags used when redeeming a single sign-on ticket
	/// </summary>
	internal enum BTSTicketFlags : int
	{
		/// <summary>
		/// No special handling when redeeming the ticket.
		/// </summary>
		SSO_FLAG_NONE = 0,
		/// <summary>
		/// Asks for the credentials to be refreshed rather than taken from a cache.
		/// </summary>
		SSO_FLAG_REFRESH = 1,
	}

	/// <summary>
	/// COM interface used to validate and redeem a single sign-on ticket
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[CoClass(typeof(BTSTicket))]
	[Guid("54596C7F-D343-4F20-BF7A-0722C5DA1F7D")]
	internal interface IBTSTicket
	{
		/// <summary>
		/// The message is passed as a raw IUnknown so COM receives the underlying BizTalk message
		/// object; the external user name is returned through the out parameter.
		/// </summary>
		string[] ValidateAndRedeemTicket([In] [MarshalAs(UnmanagedType.IUnknown)] object message, string applicationName, int flags, out string externalUserName);
	}
}
