using System;
using System.Net.Sockets;
using JalvoVan.Std.Gateway.Service;
using Xunit;

namespace Enterprise.Tests.Part037
{
	public class GatewayServiceTests
	{
		public class ServiceRun : MarshalByRefObject
		{
			class Service : SmartGatewayService
			{
				public void Start() { OnStart(new string[0]); }
			}

			public string Start()
			{
				try { new Service().Start(); return null; }
				catch (Exception e) { return e.Message; }
			}
		}

		[Fact]
		public void OnStart_LicenceRefused_StopsBeforeRemotingAndPolling()
		{
			string error = GatewayDomain.Create<ServiceRun>().Start();

			Assert.Equal(System.Configuration.ConfigurationManager.OpenExeConfiguration(
				typeof(SmartGatewayService).Assembly.Location).AppSettings.Settings["Logger_LicenseFail"].Value, error);
			Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 8085));
		}
	}
}
