/*
 * Runs gateway code in fresh application domains through MarshalByRefObject wrappers, so only
 * strings cross the domain boundary. One wrapper starts the service with no arguments and turns
 * any exception into its message. The other reads gateway XML and renders each object as compact
 * text for comparison.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using JalvoVan.Std.Gateway.Service;
using JalvoVan.Std.Gateway.XmlUtilities;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using Xunit;

namespace Enterprise.Tests.Part037
{
	public class GatewayServiceTests
	{
		public class ServiceRun : MarshalByRefObject
		{
			class Service : SmartGatewayService
			{
				/// <summary>
				/// Exposes the protected OnStart so the test can start the service directly.
				/// </summary>
				public void Start() { OnStart(new string[0]); }
			}

			public string Start()
			{
				// Null means the start succeeded; otherwise the test gets the exception message.
				try { new Service().Start(); return null; }
				catch (Exception e) { return e.Message; }
			}
		}

		/// <summary>Reads gateway XML as the Receiver does; each object as Class(attributes)[reference:object].</summary>
		public class ReaderRun : MarshalByRefObject
		{
			public string Read(string xml)
			{
				return string.Join(" ", new GatewayObjectsReader().Read(xml).Cast<ISmGatewayObjectRaw>().Select(Text));
			}

			static string Text(ISmGatewayObjectRaw o)
			{
				SmGatewayAttributesRawClass a = (SmGatewayAttributesRawClass)o.Attributes;
				// Recursive rendering: the class name, then attribute names only (values dropped),
				// then each reference as [name:object].
				return o.ClassName + "(" + string.Join(",", a.Values.Select(v => v.Key)) + ")" + string.Concat(a.References.Select(r => "[" + r.Key + ":" + Text(r.Value) + "]"));
			}
		}

		[Fact]
		public void Read_NestedAndSelfClosingObjectsKeepTheirStructure()
		{
			string read = GatewayDomain.Create<ReaderRun>().Read("<Objects><Part NAME=\"P-1\"><Part.Doc><Document NAME=\"D-1\"><Document.Owner><User LOGIN=\"u\"/></Document.Owner></Document></Part.Doc>"
				+ "<Part.Maker><Company NAME=\"C\"/></Part.Maker></Part><Part NAME=\"P-2\"/><Part NAME=\"P-3\"/></Objects>");

			// A child element such as Part.Doc becomes reference "Doc", and self-closing elements
			// become objects with attributes and no references.
			Assert.Equal("Part(NAME)[Doc:Document(NAME)[Owner:User(LOGIN)]][Maker:Company(NAME)] Part(NAME) Part(NAME)", read);
		}

		[Fact]
		public void OnStart_LicenceRefused_StopsBeforeRemotingAndPolling()
		{
			string error = GatewayDomain.Create<ServiceRun>().Start();

			// The expected error is the service's own Logger_LicenseFail setting. The refused
			// connection to local port 8085 shows that nothing was left listening after the
			// refusal.
			Assert.Equal(System.Configuration.ConfigurationManager.OpenExeConfiguration(
				typeof(SmartGatewayService).Assembly.Location).AppSettings.Settings["Logger_LicenseFail"].Value, error);
			Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 8085));
		}
	}
}
