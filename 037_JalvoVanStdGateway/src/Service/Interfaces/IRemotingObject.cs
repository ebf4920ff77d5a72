/*
 * Declares how a remoting object receives the SmartHelper it uses.
 */
using JalvoVan.Std.Gateway.Helper;

namespace JalvoVan.Std.Gateway.Service.Interfaces
{
	interface IRemotingObject
	{
		void Init(SmartHelper objSmartHelper );
	}
}
