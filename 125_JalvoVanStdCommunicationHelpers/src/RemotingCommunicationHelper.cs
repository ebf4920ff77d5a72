/*
 * Gets a client-side proxy to a .NET Remoting object. GetService checks the data type, makes sure
 * a TCP client channel is registered, then asks Activator for a proxy of type T at the stored URL.
 * The static lock is shared by all instances, so concurrent callers in one application domain
 * register the channel only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace JalvoVan.Std.Communication.Helpers
{
	class RemotingCommunicationHelper : IServiceCommunicationHelper
	{

		private static readonly object syncBlock = new object();

		public T GetService<T>(ICommunicationData info)
		{
			RemotingCommunicationData remotingInfo = null;
			// Exact type equality, so null, other data types and subclasses all fall through to
			// the exception.
			if (info != null && info.GetType() == typeof(RemotingCommunicationData))
			{
				remotingInfo = (RemotingCommunicationData)info;
				EnsureChannelSecurity();
				// Activator.GetObject builds a proxy without contacting the server, so a wrong URL
				// only fails on the first remote call.
				return (T)Activator.GetObject(typeof(T), remotingInfo.Url);
			}
			throw new ApplicationException("The Communication data must be of type RemotingCommunicationData, when using Remoting");
		}


		private void EnsureFullChannelSecurity()
		{
			if (ChannelServices.GetChannel("SecureChannel") == null)
			{
				lock (syncBlock)
				{
					if (ChannelServices.GetChannel("SecureChannel") == null)
					{
						BinaryClientFormatterSinkProvider csp = new BinaryClientFormatterSinkProvider();
						IDictionary properties = new Hashtable();
						properties["secure"] = "true";
						properties["tokenImpersonationLevel"] = "Impersonation";
						properties["name"] = "SecureChannel";
						properties["Impersonate"] = "true";

						TcpClientChannel secureChannel = new TcpClientChannel(properties, csp);
						ChannelServices.RegisterChannel(secureChannel, true);
					}
				}
			}
		}

		private void EnsureChannelSecurity()
		{
			if (ChannelServices.GetChannel("tcp") == null)
			{
				lock (syncBlock)
				{
					// Checked again inside the lock because another thread may have registered the
					// channel meanwhile; a default TcpClientChannel is named "tcp", and
					// registering a second one would throw.
					if (ChannelServices.GetChannel("tcp") == null)
					{
						TcpClientChannel secureChannel = new TcpClientChannel();
						ChannelServices.RegisterChannel(secureChannel, true);
					}
				}
			}
		}
	}
}
