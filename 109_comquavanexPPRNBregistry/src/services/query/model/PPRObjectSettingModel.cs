using System;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNBregistry.services.query.model
{
	public class PPRObjectSettingModel : PPRObjectModelIF
	{
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		private CATSession _session;
		private PortalUID _id;

		public PPRObjectSettingModel(CATSession iSession, PortalUID id)
		{
			_session = null;
			_id = null;
			
			_session = iSession;
			_id = id;
		}

		//gets the setting in local cache...
		private PPRSettingQuery getObject()
		{
			PPRSettingQuery rep = null;

			if (_session != null && _id != null)
			{
				// Settings are cached per session under the uid id alone, so uids that share an id
				// but differ in type or parameters share one entry.
				String cacheName = "PPRObjectSettingModel.Object." + _id.getID();
				Object cache = _session.getVolatileProperty(cacheName);
				if (cache == null) //cache approach failed at this point
				{
					if (_trace.isTracing(1))
						_trace.traceText("PPRObjectSettingModel.getObject(" + _id + ")");
					String type = _id != null?_id.getType():null;
					try
					{
						// Only QUERYAdmin uids are resolved; other types give null and nothing is
						// cached, so they are looked up again each time.
						if ("QUERYAdmin".Equals(type))
							rep = PPRSettingQuery.getSettingQuery(_id);
					}
					catch (CATPPRAccessError error)
					{
						Console.Error.WriteLine("PPRObjectSettingModel.getObject " + _id + " " + error.getMessage());
						_trace.traceException("PPRObjectSettingModel.getObject(" + _id + ")", error);
						// The error is cached so that later calls rethrow it without trying the
						// lookup again in this session.
						_session.setVolatileProperty(cacheName, error);
						throw error;
					}
					
					//store in cache
					if (rep != null)
						_session.setVolatileProperty(cacheName, rep);
						
				}
				else
				{
					if (cache is CATPPRAccessError)
						throw (CATPPRAccessError)cache;
					rep = (PPRSettingQuery)cache;
				}
			}
			return rep;
		}

		//------------------------------------------
		//gets the attributes definition of this setting
		public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession, String iMask)
		{
			return PPRQueryServices.getQueryResultModel(iSession, "CATSetting").getAttributesDefinition(iSession, _id.getEnvironment(), _id.getType(), iMask);
		}
		
		//------------------------------------------
		//gets the value of the attribute in internal form
		
		public virtual Object getObjectAttributeInternalValue(String attributeName)
		{
			Object rep = null;
			try
			{
				// A null setting from getObject gives a null value, as does an access
				// error.
				PPRSettingQuery setting = getObject();
				if (setting == null)
					return rep;
				if ("AttrName".Equals(attributeName))
					rep = setting.getTag();
				else if ("AttrSource".Equals(attributeName))
					rep = PPRAdapterServices.getAdapterNLSName(_session, setting.getAdapter());
				else if ("AttrWidget".Equals(attributeName))
					rep = PPRSettingQueryGroup.getQueryDefaultWidgetNlsName(_session, setting.getWidget());
				
			}
			catch (CATPPRAccessError e)
			{
				_trace.traceException("PPRObjectSettingModel.getObjectAttributeInternalValue", e);
			}
	
			return rep;
		}

		//------------------------------------------
		//gets the value of the attribute in UI form

		public virtual Object getObjectAttributeValue(String attributeName)
		{
			return getObjectAttributeInternalValue(attributeName);
		}

		//------------------------------------------
		//gets the unique id of this user interface
		
		public virtual String getObjectID()
		{
			// The empty string stands for a model without a uid.
			return _id != null?_id.ToString():"";
		}

		//------------------------------------------
		//gets the portalUid of this object

		public virtual PortalUID getPortalUID()
		{
			return _id;
		}
		
		//------------------------------------------
		//gets the tabRendering of this object
		public virtual PPRTabRenderingIF getTabRendering(CATSession iSession)
		{
			return null;
		}

		//------------------------------------------
		//is this object valid?

		public virtual bool isObjectValid()
		{
			return true;
		}
	}
}
