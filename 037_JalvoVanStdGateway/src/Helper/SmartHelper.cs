/*
 * Wraps one engine session for the gateway. Connect builds a free-threaded engine, checks the
 * license, opens the session, the database connection and the user login, and then creates the
 * gateway request collection. StartRequestPolling drives a RequestPuller from a timer, which
 * shares that session and collection. Close waits on the auto-reset event before it stops the
 * timer, then tears everything down. RetrieveObject and RetrieveUpdates turn engine objects into
 * gateway object stores saved to temp files, which are returned as read-once streams.
 */
using System;
using System.Collections;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalPull;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayObjectsStore;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayHelper;
using JalvoVan.Std.Interop.JalvoVan.SmartGatewayInternalInterfaces;
using System.Configuration;
using System.Threading;
using System.Globalization;
using JalvoVan.Std.Gateway.Constants;
using JalvoVan.Std.Gateway.Infrastructure;
using JalvoVan.Std.Gateway.XmlUtilities;
using JalvoVan.Std.Gateway.OutboundRequest;
using JalvoVan.Std.Gateway.Interfaces;
using System.IO;

namespace JalvoVan.Std.Gateway.Helper
{
	internal class SmartHelper: MarshalByRefObject
	{
		[System.Security.Permissions.EnvironmentPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted=true)]
		public override Object InitializeLifetimeService()
		{
			// A null lifetime service gives the remoting lease no expiry, so a remote proxy to
			// this instance does not time out.
			return null;
		}

		public SmartHelper()
		{
			// This constructor does not connect, so Connect must run before any member that uses
			// m_SmSession.
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");		
		}

		public SmartHelper(string strUser,string strPassword, string strConfigurationName, string strApplicationName)
		{
			m_eventLog = new MiniEventLog("JalvoVan Gateway Service");		
			// A SystemException raised while connecting is logged and swallowed, which leaves an
			// instance with no session.
			try
			{
				bool bRet = Connect(strUser,strPassword,strConfigurationName,strApplicationName);
				if (bRet == false)
				{
					m_eventLog.LogErrorAndThrowNew(GlobalConstants.LoggerConnectionFail);
				}
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~SmartHelper()
		{
			// The finalizer runs the same teardown as an explicit Close.
			Close();
		}

		/// <summary>
		/// Connect to the database (establish a session)
		/// </summary>
		/// <param name="strUser">User trying to connect</param>
		/// <param name="strPassword">Password of user trying to connect</param>
		/// <param name="strConfigurationName">Configuration name</param>
		/// <param name="strApplicationName">Application name</param>
		/// <returns>True or false, according to session establishment</returns>
		public bool Connect(string strUser,string strPassword, string strConfigurationName, string strApplicationName)
		{
			ISmRawEngine smEng = null;
			try
			{
				// Any earlier session and engine are released first, so calling Connect again does
				// not leak the previous engine.
				CloseSession();
				SmFreeThreadedEngine smRawEngine = new SmFreeThreadedEngineClass();
				smEng = (ISmRawEngine)smRawEngine;
				smRawEngine.Init(strConfigurationName);
				smEng.ApplicationName = strApplicationName;

				smRawEngine.ServerMode = true;
			
				// Validate license
				bool bRetValue = ValidateLicense(smEng);
				if( false == bRetValue )
				{
					smRawEngine.Terminate();
					m_eventLog.LogWarningAndThrowNew(GlobalConstants.LoggerLicenseFail);
					return false;
				}

				m_SmSession = new SmSessionClass();
				m_SmSession.Init(smRawEngine, strApplicationName,strConfigurationName);
			
				// Only the first configured database (index 0) is used. Its alias and password
				// open the session's connection.
				ISmDatabase smDatabase = smRawEngine.get_Databases(0);
				if(null == smDatabase)
				{
					smEng.LicenseServerLogout();
					m_eventLog.LogError("Can't obtain database");
					return false;
				}
			
				// Get the database alias
				string dbAlias  = smDatabase.Alias;
				string dbPassword = smDatabase.Password;
			
				m_SmSession.OpenDatabaseConnection(dbAlias, dbPassword, true);
			
				// The login result becomes the return value, but the request collection below is
				// created whether or not the login succeeded.
				bool flag = m_SmSession.UserLogin(strUser , strPassword);
				
				m_objSmGatewayRequests = new GatewayRequests();
			
				m_objSmGatewayRequests.Initialize(m_SmSession);		
				
				return flag;
			}
			catch (SystemException systemException)
			{
				// The license is released here only if the engine object was created before the
				// exception.
				if (smEng!=null)
				{
					smEng.LicenseServerLogout();
				}
				m_eventLog.LogError(systemException);
				return false;
			}
		}//Connect
	
	
		public bool  ValidateLicense( ISmRawEngine pSmRawEngine)
		{
			// A failed allocation is logged out at once, so this method never leaves a half-open
			// license login behind. It returns true only when a license was allocated.
			pSmRawEngine.LicenseServerLogin();
						
			if( false == pSmRawEngine.LicenseAlocated )
			{
				pSmRawEngine.LicenseServerLogout();
				return false;
			}
		
			return true;
		}//ValidateLicense()
	
		public void Close()
		{
			try
			{
				// The event is the polling timer's state. It is created signalled, so WaitOne
				// takes that signal. It blocks without limit while the signal is not set.
				if(null != m_hAutoFinishEvent)
				{
					m_hAutoFinishEvent.WaitOne(System.Threading.Timeout.Infinite, false);
					if(null != m_RequestPullingTimer)
					{
						// Changing the timer to Infinite stops further callbacks before Dispose
						// releases it.
						m_RequestPullingTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
						m_RequestPullingTimer.Dispose();
						m_RequestPullingTimer = null;
					}

					m_hAutoFinishEvent = null;
				}

				// Clear all requests
				if (null != m_objSmGatewayRequests)
				{
					m_objSmGatewayRequests.Clear();
					m_objSmGatewayRequests = null;
				}

				// The license is released only while a session exists and still holds one.
				// CloseSession then closes the rest.
				if((null != m_SmSession)
					&& (m_SmSession.Engine as ISmRawEngine).LicenseAlocated )
				{
					(m_SmSession.Engine as ISmRawEngine).LicenseServerLogout();
				}
			
				CloseSession();
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}
		}//Close()
	
		private void  CloseSession()
		{
			if( null != m_SmSession )
			{
				if(null != m_SmSession.DatabaseConnection)
				{
					(m_SmSession.DatabaseConnection as ISmDatabaseConnection).CloseDatabaseConnection();
				}
			
				// The engine is captured before the session is closed. The teardown order is:
				// database connection, user logoff, session close, engine terminate.
				SmFreeThreadedEngine tmpEngine = ((SmFreeThreadedEngine)(m_SmSession.Engine));
			
				m_SmSession.UserLogoff();
			
				m_SmSession.Close();
			
			
				if( null != tmpEngine )
				{
					(tmpEngine as ISmEngine).Terminate();
					tmpEngine = null;
				}
				m_SmSession = null;
			}
		}//CloseSession()
	
	
		public void  StartRequestPolling()
		{
			try
			{
				// The puller works on the same request collection and session as this helper.
				// RetrieveUpdates locks that collection.
				m_RequestPuller = new RequestPuller(m_objSmGatewayRequests, m_SmSession);
			
				// Initial state true, so the first WaitOne in Close can return without waiting.
				m_hAutoFinishEvent = new AutoResetEvent(true);

				TimerCallback timerDelegate = new TimerCallback(m_RequestPuller.PullForRequests);

				// Create a timer that waits and fires periodically.
				m_RequestPullingTimer = new Timer(timerDelegate,
					m_hAutoFinishEvent, GlobalConstants.RequestPullingDueTime,
					GlobalConstants.RequestPullingPeriodTime);
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}
		}//StartRequestPolling()
	
		/// <summary>
		/// The second argument of each read is passed as the default value. If a read throws, the
		/// ref arguments keep the values they already held.
		/// </summary>
		public void GetRevisionDetails(ref  string strEmptyRevisionSymbol, ref  int intRevisionFilter)
		{
			try
			{
				ISmConfig smConfig = m_SmSession.Config;
			
				// Find empty revision symbol
				strEmptyRevisionSymbol = smConfig.ReadValueAsString(SmartGatewayConstants.EmptyRevisionSymbol, string.Empty);
			
				// Find revision filter value
				intRevisionFilter = smConfig.ReadValueAsInteger(SmartGatewayConstants.RevisionFilter, 1);
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}
		}//GetRevisionDetails()
	
		/// <summary>
		/// Parses the request XML into raw gateway objects and converts each one into an engine
		/// object, using a record list that carries the revision settings. It adds each result to a
		/// filtered store with the given link depth. Returns a stream over the saved store, or null
		/// on a SystemException.
		/// </summary>
		public Stream RetrieveObject( string strObjectXml, short shrtOutFilter, int intLinksDepth, string strSource)
		{
			try
			{
				// xml document (request) ---> ISmGatewayRawObjects 
				GatewayObjectsReader objGatewayReader = new GatewayObjectsReader();
				SmRecordList smRecordList = new SmRecordList();
				ISmGatewayRawObjects objGatewayObjectsToProcess = objGatewayReader.Read(strObjectXml);
			
				// ISmGatewayRawObjects ---> ISmGatewayRawObject ---> ISmObject
				SmGatewayObjectsConvertor objGatewayObjectsConvertor = new SmGatewayObjectsConvertorClass();
			
				smRecordList.AddHeader(GlobalConstants.UseRevFilter, 2, SmDataTypesEnum.SM_DATATYPE_INTEGER);
				smRecordList.AddHeader(GlobalConstants.EmptyRev, 1, SmDataTypesEnum.SM_DATATYPE_STRING);

				// Row 0 of the two headers is filled with the configured revision filter and
				// empty-revision symbol, which the converter receives.
				int intRevisionFilter = 0;
				string strEmptyRevisionSymbol = string.Empty;
				GetRevisionDetails(ref strEmptyRevisionSymbol, ref intRevisionFilter);

				smRecordList[GlobalConstants.UseRevFilter,0] = intRevisionFilter;
				smRecordList[GlobalConstants.EmptyRev,0] = strEmptyRevisionSymbol;	

				// ISmObject ---> ISmGatewayObject  
				ISmGatewayRawObjectsStore objGatewayObjectsStore = new SmGatewayObjectsStore() as ISmGatewayRawObjectsStore;

				// The short is cast straight to the store filter enum without a range check.
				objGatewayObjectsStore.ObjectStoreFilter = (ObjectStoreFilterEnum) shrtOutFilter;
				
				ISmGatewayRawObjects objProcessedObjects = objGatewayObjectsStore.Objects as ISmGatewayRawObjects;

				int count = objGatewayObjectsToProcess.Count;
				for (int index = 0; index < count; index++)
				{
					ISmGatewayRawObject objGatewayObjToProcess = objGatewayObjectsToProcess[index] as ISmGatewayRawObject;
					// Items that are not raw gateway objects, or that fail to convert, are skipped
					// without notice.
					if(objGatewayObjToProcess != null)
					{
						ISmObject objToProcess = objGatewayObjectsConvertor.GatewayObjectToSmObject((SmSession)m_SmSession, (ISmGatewayObjectRaw)objGatewayObjToProcess, smRecordList) as ISmObject;
						if(objToProcess != null)
						{
							objProcessedObjects.AddFromSmObject(objToProcess, intLinksDepth);				
						}
					}
				}
			
				// Save the created gateway objects to file
				string filepath = Path.GetTempFileName();
				objGatewayObjectsStore.Save(filepath);//out file				

				// With DeleteOnClose and FileShare.None, the caller owns the stream, and disposing
				// it deletes the temp file.
				return new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.DeleteOnClose);		
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}
			return null;
		}//RetrieveObject()
	
		/// <summary>
		/// Processes up to intMaxRequests queued requests addressed to strSource. It returns one
		/// temp-file stream per exported object, or null on a SystemException. Example: with 10
		/// queued, -1 gives 10, 3 gives 3 and 20 gives 10. Any other negative value makes the
		/// ArrayList capacity negative, which throws and ends in a null return.
		/// </summary>
		public ArrayList RetrieveUpdates(string strSource, int intMaxRequests)
		{
			try
			{
				int iMaxLimit = 0;
				ArrayList gwRequests = null;

				// The outer lock serializes whole calls on this helper. The inner lock covers only
				// the refresh of the collection shared with the puller and the copy out of it.
				lock (this)
				{
					lock(m_objSmGatewayRequests)
					{
						m_objSmGatewayRequests.Clear();
						m_objSmGatewayRequests.Refresh(SmartGatewayConstants.RequestTypeUriRemoteServer);
						
						if(-1 == intMaxRequests)
						{
							iMaxLimit = m_objSmGatewayRequests.Count;
						}
						else
						{
							iMaxLimit = intMaxRequests > m_objSmGatewayRequests.Count? m_objSmGatewayRequests.Count: intMaxRequests;
						}

						gwRequests = new ArrayList(iMaxLimit);
						for (int j = 0; j < iMaxLimit; j++)
						{	
							gwRequests.Add(m_objSmGatewayRequests[j]);
						}
					}//End Lock

					ArrayList result = new ArrayList(iMaxLimit);
					
					// Zero requests returns an empty list, not null.
					if (iMaxLimit == 0)
					{
						//return empty result
						return result;
					}

					CultureInfo cultureInfo = new CultureInfo("en-US");
					// Only strSource is uppercased. The later comparison is exact and
					// case-sensitive, so a target name matches only if it is stored in upper case.
					strSource = strSource.ToUpper(cultureInfo);

					//Get map filters (request mapping filters) the map filters string format:
					//      SourceRequestGateway\n TargetRequestGateway\n Attribute\n Value\n;
					CoSmGatewayPullMappedFilters objMapFilters = new CoSmGatewayPullMappedFiltersClass();
					objMapFilters.Construct((SmSession)m_SmSession);
			
					// The filter count chooses between plain export and mapped-filter export for
					// each request.
					int iMapFiltersCount = objMapFilters.Count;

					//Start handling each request
					for (int i = 0; i < iMaxLimit; i++)
					{
						IGatewayRequest request = (IGatewayRequest)gwRequests[i];
				
						// If it is a request to parallel SmartGateway
						object objAddress = request.OutputAddress["Target Name"];
						// Requests with no target name, or with another target, are skipped and
						// left unchanged.
						if (objAddress != null)
						{
							// Lightwight checking, requests to others will be skipped
							if (objAddress != null && objAddress.ToString() != strSource) continue;    
						}
						else
						{
							continue;
						}

						//Request is for me - HANDLE
						switch(request.Status) //Ok, We have Handling() status now as well
						{
							case RequestStatusEnum.rsNew:
							case RequestStatusEnum.rsCanReproduce:
							{
								request.Status = RequestStatusEnum.rsInWork;
								request.Save();
							}
								break;
							case RequestStatusEnum.rsInWork:
								break;
							case RequestStatusEnum.rsSuccess:
							{
								request.Delete();
								continue;
							}
							default:
							{
								continue;
							}
						}

						//Getting request parameters
						short shrtOutFilter   = (short)request.OutputFilter;
						int intLinksDepth     = request.HierarchicalLinksDeep;
										
						// ISmObject ---> ISmGatewayObject  
						ISmGatewayRawObjectsStore objGatewayObjectsStore = new SmGatewayObjectsStore() as ISmGatewayRawObjectsStore;
						ISmGatewayRawObjects objProcessedObjects = objGatewayObjectsStore.Objects as ISmGatewayRawObjects;

						objGatewayObjectsStore.ObjectStoreFilter = (ObjectStoreFilterEnum) shrtOutFilter;
						
						// The requested object is fetched by its class id and object id.
						ISmObject objToProcess = m_SmSession.ObjectStore.RetrieveObject(request.RequestedClassId, request.RequestedObjectId);

						//If have no map filters, then ignore setting map filters ---> for better performance
						if(iMapFiltersCount == 0)
						{
							objProcessedObjects.AddFromSmObject(objToProcess, intLinksDepth);
						}
						else
						{
							objProcessedObjects.AddFromSmObjectWithFilter(objToProcess, objMapFilters, intLinksDepth);
						}

						// Save the created gateway objects to file
						string filepath = Path.GetTempFileName();
						// Each request gets its own store and temp file.
						objGatewayObjectsStore.Save(filepath);//out file
						
						Stream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.DeleteOnClose);
						try
						{
							// The request is deleted as soon as its stream exists. The caller must
							// dispose each returned stream to remove its file.
							if (stream != null)
							{
								request.Delete();
								result.Add(stream);
							}
							else
							{
								throw new ArgumentNullException();
							}
						}
						catch(BaseGatewayException gatewayException)
						{
							// A gateway exception marks the request as failed and saves it, so a
							// single bad request does not stop the loop.
							m_eventLog.LogWarning(gatewayException.Message, gatewayException.StackTrace);
							request.Status = RequestStatusEnum.rsFail;
							request.Save();
						}
					}//End handling each request

					return result;
				}
			}
			catch (SystemException systemException)
			{
				m_eventLog.LogError(systemException);
			}

			return null;
		}//RetrieveUpdates()
		

		#region Members
		/// <summary>
		/// The timer's state object, and the gate that Close waits on.
		/// </summary>
		private System.Threading.AutoResetEvent m_hAutoFinishEvent = null;
		private System.Threading.Timer m_RequestPullingTimer = null;
		/// <summary>
		/// The engine session created by Connect and shared with the request puller.
		/// </summary>
		private ISmSession m_SmSession = null;
		private RequestPuller m_RequestPuller = null;
		/// <summary>
		/// The request collection, refreshed by RetrieveUpdates and cleared by Close.
		/// </summary>
		private IGatewayRequests m_objSmGatewayRequests = null;
		private MiniEventLog m_eventLog;
		#endregion
	}//SmartHelper
}//JalvoVan.Std.Gateway.Helper
