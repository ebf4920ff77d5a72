// Runs gateway code in its own application domain configured by the service's own
// JalvoVan.Std.Gateway.exe.config (its settings are read by static initializers), as the service
// process would be.
using System;
using System.IO;
using System.Reflection;

namespace Enterprise.Tests.Part037
{
	public static class GatewayDomain
	{
		public static T Create<T>() where T : MarshalByRefObject
		{
			string bin = Path.GetDirectoryName(new Uri(typeof(GatewayDomain).Assembly.CodeBase).LocalPath);
			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = Path.Combine(bin, "JalvoVan.Std.Gateway.exe.config") };
			AppDomain domain = AppDomain.CreateDomain("Gateway" + Guid.NewGuid(), null, setup);
			return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
		}
	}
}
