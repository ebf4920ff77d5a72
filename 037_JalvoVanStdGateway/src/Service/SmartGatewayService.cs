/*
 * Hosts the gateway as a Windows service and registers an installer for it. On start it connects a
 * SmartHelper with the configured login and files. Only after a successful connection does it open
 * an HTTP remoting channel, publish a Broker and a Receiver at their configured URIs, and start
 * request polling on the helper. If the connection fails it logs a warning and keeps running with
 * no endpoints. On stop it unregisters the channel and then closes the helper.
 */
using System;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels;
using System.Timers;
using JalvoVan.Std.Gateway.Constants;
using JalvoVan.Std.Gateway.XmlUtilities;
using JalvoVan.Std.Gateway.Helper;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.Remoting.Objects;
using JalvoVan.Std.Gateway.Interfaces;
using JalvoVan.Std.Gateway.Service.Interfaces;

namespace JalvoVan.Std.Gateway.Service
{
    /// <summary>
    /// RunInstaller(true) lets the .NET installer tools find this class. The service is installed
    /// to run as LocalSystem and to start manually.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class SmartGatewayServiceInstaller : System.Configuration.Install.Installer
    {
        private System.ServiceProcess.ServiceInstaller m_serviceInstaller;
        private System.ServiceProcess.ServiceProcessInstaller m_processInstaller;

        public SmartGatewayServiceInstaller()
        {
            m_processInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            m_serviceInstaller = new System.ServiceProcess.ServiceInstaller();

            //# Service Account Information
            m_processInstaller.Account = ServiceAccount.LocalSystem;

            //# Service Information
            m_serviceInstaller.StartType = ServiceStartMode.Manual;
            // This name and the service's own ServiceName both come from
            // GlobalConstants.ServiceName, so they stay in step.
            m_serviceInstaller.ServiceName = GlobalConstants.ServiceName;

            Installers.Add(m_serviceInstaller);
            Installers.Add(m_processInstaller);
        }
    }

	public class SmartGatewayService : ServiceBase
	{
		private System.ComponentModel.Container m_Components = null;

		private HttpChannel m_objChannel;

		private SmartHelper m_objSmartHelper = null;

		private MiniEventLog m_eventLog;

		public SmartGatewayService()
		{
			InitializeComponent();
		}//---------------------End of SmartGatewayService::SmartGatewayService---------------------

		/// <summary>
		/// ServiceBase.Run hands control to the service control manager, which then calls OnStart
		/// and OnStop.
		/// </summary>
		static void Main()
		{
			ServiceBase[] objServicesToRun;

			objServicesToRun = new ServiceBase[] { new SmartGatewayService() };

			ServiceBase.Run(objServicesToRun);
		}//---------------------End of SmartGatewayService::Main---------------------

		private void InitializeComponent()
		{
			m_Components = new System.ComponentModel.Container();
			ServiceName = GlobalConstants.ServiceName;
		}//---------------------End of SmartGatewayService::InitializeComponent---------------------

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (m_Components != null)
				{
					m_Components.Dispose();
					m_Components = null;
				}
			base.Dispose(disposing);
		}//---------------------End of SmartGatewayService::Dispose---------------------

		protected override void OnStart(string[] args)
		{
			// The log is created here, not in the constructor, and OnStop's error handler also
			// uses it.
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");

			try
			{
				m_objSmartHelper = new SmartHelper();
				
				bool bConnected = m_objSmartHelper.Connect(	GlobalConstants.UserLogin, 
															GlobalConstants.UserPassword,
															GlobalConstants.ErpSyncServerIniFile,
															GlobalConstants.GatewayServiceApp);

				// Endpoints and polling are set up only after a successful connect, so remote
				// calls never reach an unconnected helper.
				if (bConnected)
				{
					m_eventLog.LogInformation(GlobalConstants.LoggerConnectionSucceeded);

					InitializeRemotingObjects();
					InitializeRequestPolling();
				}
				else
				{
                    m_eventLog.LogWarning(GlobalConstants.LoggerConnectionFail);
				}
			}
			catch (BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}
		}//---------------------End of SmartGatewayService::OnStart---------------------

		protected override void OnStop()
		{
			try
			{
				// The channel is removed before the helper is closed, so no new remote call
				// arrives while the helper shuts down.
				if(m_objChannel != null)
				{
					ChannelServices.UnregisterChannel(m_objChannel);
				}

				if(m_objSmartHelper != null)
				{
					m_objSmartHelper.Close();
				}
			}
			catch (BaseGatewayException e)
			{
				m_eventLog.LogError(e);
			}
		}//---------------------End of SmartGatewayService::OnStop---------------------

        private void RegisterHttpChannel()
        {
            try
            {
                System.Runtime.Remoting.Channels.SoapServerFormatterSinkProvider serverProvider =
                                            new SoapServerFormatterSinkProvider();

                // Low limits the SOAP formatter to the basic types remoting needs; passing object
                // references or delegates into the service would need Full.
                serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;

                System.Collections.Specialized.ListDictionary channelProperties = new System.Collections.Specialized.ListDictionary();
                // The port is the only channel property, so the channel listens on HttpChannelPort
                // and otherwise uses default settings. The null argument leaves the client side at
                // its defaults.
                channelProperties.Add("port", GlobalConstants.HttpChannelPort);

                m_objChannel = new HttpChannel(channelProperties, null, serverProvider);

                if (m_objChannel == null)
                {
                    m_eventLog.LogWarning("Failed to create http channel");
                }
                else
                {
                    // The second argument, false, registers the channel without requiring
                    // transport security.
                    ChannelServices.RegisterChannel(m_objChannel, false);
                }
            }
            catch (BaseGatewayException e)
            {
                m_eventLog.LogError(e);
            }
        }//---------------------End of SmartGatewayService::RegisterHttpChannel---------------------


        private void InitializeRemotingObjects()
        {
            try
            {
                RegisterHttpChannel();

                Broker objBroker = new Broker();

                ((IRemotingObject)objBroker).Init(m_objSmartHelper);

                // Init runs before Marshal so the helper is set before the URI is reachable.
                // Marshal publishes this one instance, so every client shares it.
                RemotingServices.Marshal(objBroker, GlobalConstants.RemotingObjectBroker, typeof(Broker));

                Receiver objReceiver = new Receiver();

                ((IRemotingObject)objReceiver).Init(m_objSmartHelper);

                RemotingServices.Marshal(objReceiver, GlobalConstants.RemotingObjectReceiver, typeof(Receiver));
            }
            catch (BaseGatewayException e)
            {
                m_eventLog.LogError(e);
            }
        }//---------------------End of SmartGatewayService::InitializeRemotingObjects---------------------



        private void InitializeRequestPolling()
        {
            try
            {
                m_objSmartHelper.StartRequestPolling();
            }
            catch (BaseGatewayException e)
            {
                m_eventLog.LogError(e);
            }
        }//---------------------End of SmartGatewayService::InitializeRequestPolling---------------------

    }

}
