/*
 * Presents a saved query or saved select-under, identified by a PortalUID, as an object model
 * whose attributes can be read by name. The UID type picks the loader: QUERYPERSIST objects come
 * from the persistency query manager and SELECTPERSIST objects from the select-under manager, both
 * reached through the CATPPRPersistencyQuery server of the session environment. The loaded object
 * is cached as a volatile session property keyed by the UID's ID, so later reads with the same ID
 * in that session skip the server. AttrName is answered by the object itself, and every other
 * attribute by its criteria, which turns internal values into NLS labels and formatted condition
 * text.
 */
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.attributes;
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;

namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	[JavaInterfaces("1;com/quavanex/PPRNBbase/interfaces/PPRObjectModelIF;")]
	public class PPRObjectPersistenciesModel : PPRObjectModelIF
	{
		/// <summary>
		/// One trace monitor is shared by every instance, and trace level 1 gates the detailed
		/// messages in the loaders.
		/// </summary>
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorFactory.getInstance().register("PPRNBregistry");

		/// <summary>
		/// Session used for the cache, the message catalog and all lookups; without it getObject
		/// returns null.
		/// </summary>
		private catjsystem.CATSession _session;

		/// <summary>
		/// Identity of the persisted object: its type selects the loader and its ID is the cache
		/// key and the lookup key.
		/// </summary>
		private PortalUID _id;

		//-------------------------------------------------------------------
		// Constructor
		//-------------------------------------------------------------------
		public PPRObjectPersistenciesModel(catjsystem.CATSession iSession, PortalUID id)
		{
			_session = null; _id = null;
			_session = iSession;
			_id = id;
		}

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private object getObject()
		{
			object value___1 = null;
			if ((_session != null) && (_id != null))
			{
				// Instances built for the same ID in one session share this cache entry, so the
				// object is loaded at most once per successful load.
				object cachedObject = _session.getVolatileProperty(("PPRObjectPersistenciesModel.Object." + _id.getID()));
				if (cachedObject == null)
				{
					if (_trace.isTracing(1))
					{
						_trace.traceText(("PPRObjectPersistenciesModel.getObject(" + _id) + ")");
					}
					string uidType = ((_id != null) ? _id.getType() : null);
					try
					{
						// Any UID type other than these two leaves the value null, and nothing is
						// cached, so the next call tries the load again.
						if (StringImpl.equals("QUERYPERSIST", uidType))
						{
							value___1 = getQuery(_session, _id);
						}
						else if (StringImpl.equals("SELECTPERSIST", uidType))
						{
							value___1 = getSelectUnder(_session, _id);
						}
					}
					catch (CATPPRAccessError err)
					{
						// The error is logged, stored in the session and rethrown, so getObject
						// itself never hides a load failure.
						Console.Error.WriteLine(((("PPRObjectPersistenciesModel.getObject " + _id) + " ") + err.getMessage()));
						_trace.traceException(("PPRObjectPersistenciesModel.getObject(" + _id) + ")", err);
						_session.setVolatileProperty(("PPRQueryServices.Result." + _id), err);
						throw;
					}
					// A null result from a missing server or an unknown ID is not cached.
					if (value___1 != null)
					{
						_session.setVolatileProperty(("PPRObjectPersistenciesModel.Object." + _id.getID()), value___1);
					}
				}
				else
				{
					// A cached CATPPRAccessError is rethrown instead of being returned as if it
					// were the object.
					if (cachedObject is CATPPRAccessError)
					{
						throw (CATPPRAccessError)cachedObject;
					}
					value___1 = cachedObject;
				}
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		[JavaFlags(26)]
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private static PPRPersistencyQuery getQuery(catjsystem.CATSession iSession, PortalUID uid)
		{
			PPRPersistencyQuery persistentQuery = null;
			// Get the Persistency Query Server
			catjsystem.CATServer server = catjsystem.CATServerManager.getServer(iSession.getEnv(), "CATPPRPersistencyQuery");
			if (server != null)
			{
				// The cast requires the server registered as CATPPRPersistencyQuery to be a
				// PPRPersistencyQueryServer; any other type throws an invalid cast here.
				PPRPersistencyQueryManager manager = ((PPRPersistencyQueryServer)(object)server).getPersistencyQueryManager();
				if (uid != null)
				{
					persistentQuery = manager.getPersistencyQuery(iSession, uid.getID());
				}
				if (_trace.isTracing(1))
				{
					_trace.traceText(("PPRObjectPersistenciesModel.getQuery persistentQuery=" + persistentQuery));
				}
			}
			return persistentQuery;
		}

		//-------------------------------------------------------------------
		[JavaFlags(26)]
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private static selectunder.PPRPersistencySelectUnder getSelectUnder(catjsystem.CATSession iSession, PortalUID uid)
		{
			selectunder.PPRPersistencySelectUnder sel = null;
			// Get the Persistency Query Server
			catjsystem.CATServer server = catjsystem.CATServerManager.getServer(iSession.getEnv(), "CATPPRPersistencyQuery");
			if (server != null)
			{
				selectunder.PPRPersistencySelectUnderManager manager = ((PPRPersistencyQueryServer)(object)server).getPersistencySelectUnderManager();
				if (uid != null)
				{
					sel = manager.getPersistencySelectUnder(iSession, uid.getID());
				}
				if (_trace.isTracing(1))
				{
					_trace.traceText(("PPRObjectPersistenciesModel.getSelectUnder sel=" + sel));
				}
			}
			return sel;
		}

		//-------------------------------------------------------------------
		// Return the definition of attributes given a mask
		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		public virtual PPRAttributesDefinitionIF getAttributesDefinition(catjsystem.CATSession iSession, string iMask)
		{
			// Delegates to the result model registered as "QueryAdapter", passing the environment
			// and type from this object's UID rather than from iSession's data.
			return services.query.PPRQueryServices.getQueryResultModel(iSession, "QueryAdapter").getAttributesDefinition(iSession, _id.getEnvironment(), _id.getType(), iMask);
		}

		//-------------------------------------------------------------------
		// Get the internal value of an object attribute given its name
		// return null is object has no attribute with the given name
		//-------------------------------------------------------------------
		public virtual object getObjectAttributeInternalValue(string attributeName)
		{
			object value___1 = null;
			try
			{
				// Load errors are traced and swallowed here, so a failure looks the same to the
				// caller as an unknown attribute: null.
				object persistencyObject = getObject();
				if (persistencyObject is PPRPersistencyQuery)
				{
					value___1 = getPersistencyQueryAttributeValue((PPRPersistencyQuery)persistencyObject, attributeName);
				}
				else if (persistencyObject is selectunder.PPRPersistencySelectUnder)
				{
					value___1 = getPersistencySelectUnderAttributeValue((selectunder.PPRPersistencySelectUnder)persistencyObject, attributeName);
				}
			}
			catch (CATPPRAccessError err)
			{
				_trace.traceException("PPRObjectPersistenciesModel.getObjectAttributeInternalValue", err);
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		// Get the value of an object attribute given its name using 
		// user or ENOVIA naming system
		// return null is object has no attribute with the given name
		//-------------------------------------------------------------------
		public virtual object getObjectAttributeValue(string attributeName)
		{
			object value___1 = null;
			try
			{
				// Resolves exactly as getObjectAttributeInternalValue does, through the same two
				// helpers.
				object persistencyObject = getObject();
				if (persistencyObject is PPRPersistencyQuery)
				{
					value___1 = getPersistencyQueryAttributeValue((PPRPersistencyQuery)persistencyObject, attributeName);
				}
				else if (persistencyObject is selectunder.PPRPersistencySelectUnder)
				{
					value___1 = getPersistencySelectUnderAttributeValue((selectunder.PPRPersistencySelectUnder)persistencyObject, attributeName);
				}
			}
			catch (CATPPRAccessError err)
			{
				_trace.traceException("PPRObjectPersistenciesModel.getObjectAttributeValue", err);
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private object getPersistencyQueryAttributeValue(PPRPersistencyQuery persistentQuery, string attributeName)
		{
			object value___1 = null;
			// Only AttrName is read from the query itself; every other name goes to the criteria,
			// which yields null for names it does not handle.
			if (StringImpl.equals("AttrName", attributeName))
			{
				value___1 = persistentQuery.getQueryName();
			}
			else
			{
				value___1 = getCriteriaAttributeValue(persistentQuery.getCriteria(), attributeName);
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private object getPersistencySelectUnderAttributeValue(selectunder.PPRPersistencySelectUnder sel, string attributeName)
		{
			object value___1 = null;
			if (StringImpl.equals("AttrName", attributeName))
			{
				value___1 = sel.getSelectionName();
			}
			else
			{
				value___1 = getCriteriaAttributeValue(sel.getCriteria(), attributeName);
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		[JavaThrownExceptions("1;com/quavanex/PPRNBbase/exception/CATPPRAccessError;")]
		private object getCriteriaAttributeValue(PPRCriteria criteria, string attributeName)
		{
			object value___1 = null;
			// AttrSource needs only the adapter's NLS name, so the criteria model is fetched only
			// for the remaining names.
			if (StringImpl.equals("AttrSource", attributeName))
			{
				value___1 = adapter.PPRAdapterServices.getAdapterNLSName(_session, criteria.getAdapter());
			}
			else
			{
				// Get the criteria model
				PPRCriteriaModelIF criteriaModel = services.query.PPRQueryServices.getCriteriaModel(_session, criteria.getAdapter());
				if (StringImpl.equals("AttrEnv", attributeName))
				{
					// Get environment nls name using criteria environment internal value
					PPRNLSStringArrayIF envs = criteriaModel.getEnvironmentList(_session);
					// The environment is stored as an internal value; getNLSName looks it up in
					// the adapter's environment list to get its display label.
					value___1 = PPRNLSStringServices.getNLSName(_session, envs, criteria.getEnvironment());
				}
				else if (StringImpl.equals("AttrType", attributeName))
				{
					PPRNLSStringArrayIF types = criteriaModel.getTypeList(_session, criteria.getEnvironment());
					value___1 = PPRNLSStringServices.getNLSName(_session, types, criteria.getTypeName());
				}
				else if (StringImpl.equals("AttrValue", attributeName))
				{
					catjsystem.CATMessageCatalog msgCat = _session.getMessageCatalog();
					string[] cdtnParams = new string[2];
					java.lang.StringBuffer ctxts = new java.lang.StringBuffer("");
					// Context root labels are joined with ";", for example two contexts labelled A
					// and B give "A;B", which fills slot {1} of the final format.
					for (int i = 0; i < criteria.getNumContexts(); i++)
					{
						if (i > 0)
						{
							ctxts.append(";");
						}
						ctxts.append(criteria.getContextAt(i).getRootLabel());
					}
					cdtnParams[1] = ctxts.ToString();
					// The same buffer is reused to build the condition text that fills slot {0}.
					ctxts = new java.lang.StringBuffer("");
					switch (criteria.getSearchType())
					{
						// Search type 1 uses the raw search string; type 2 reads attribute
						// definitions with the "QUERY" mask and any other type with "EZQUERY".
						case 1:
							cdtnParams[0] = criteria.getSearchString();
							break;
						default:
							string trRange = "EZQUERY";
							if (criteria.getSearchType() == 2)
							{
								trRange = "QUERY";
							}
							PPRAttributesDefinitionIF attrsDef = criteriaModel.getAttributesDefinition(_session, criteria.getEnvironment(), criteria.getTypeName(), trRange);
							int numCdtns = criteria.getNumConditions();
							PPRCriteriaCondition cndtn = null;
							// The message catalog may override the condition format; "[{0} {1}
							// {2}]" is the fallback, used also when there is no catalog.
							string fmt = (msgCat != null) ? msgCat.get("PPRAccess_Query", "CdtnValue") : null;
							if (fmt == null)
							{
								fmt = "[{0} {1} {2}]";
							}
							string[] conditionParams = new string[3];
							int attrPosition = -1;
							for (int i = 0; i < numCdtns; i++)
							{
								if (i > 0)
								{
									// The multi-operator separator goes in before every condition
									// after the first, even one that is then skipped because its
									// attribute is not in the definition.
									ctxts.append((" " + criteria.getMultiOperator()) + " ");
								}
								cndtn = criteria.getConditionAt(i);
								attrPosition = PPRAttributes.getAttributeIndex(attrsDef, cndtn.getAttributeName());
								if (attrPosition != -1)
								{
									// For a condition on an attribute whose NLS name is Name, with
									// operator "=" and operand X, the default format yields "[Name
									// = X]".
									conditionParams[0] = attrsDef.getAttributeName(attrPosition).getNLSName(_session);
									conditionParams[1] = cndtn.getOperator();
									conditionParams[2] = cndtn.getOperand();
									ctxts.append(java.text.MessageFormat.format(fmt, conditionParams));
								}
							}
							cdtnParams[0] = ctxts.ToString();
							break;
					}
					// The "in" form is used only when contexts exist; with two conditions,
					// operator AND and contexts "A;B" the defaults give "[Name = X] AND [Rev = B]
					// in A;B".
					if (criteria.getNumContexts() > 0)
					{
						string fmt = (msgCat != null) ? msgCat.get("PPRAccess_Query", "CritCtxtValue") : null;
						if (fmt == null)
						{
							fmt = "{0} in {1}";
						}
						value___1 = java.text.MessageFormat.format(fmt, cdtnParams);
					}
					else
					{
						string fmt = (msgCat != null) ? msgCat.get("PPRAccess_Query", "CritValue") : null;
						if (fmt == null)
						{
							fmt = "{0}";
						}
						value___1 = java.text.MessageFormat.format(fmt, cdtnParams);
					}
				}
			}
			return value___1;
		}

		//-------------------------------------------------------------------
		public virtual string getObjectID()
		{
			// A missing UID gives an empty string, not null.
			return ((_id != null) ? _id.ToString() : "");
		}

		//-------------------------------------------------------------------
		public virtual PortalUID getPortalUID()
		{
			return _id;
		}

		//-------------------------------------------------------------------
		public virtual PPRTabRenderingIF getTabRendering(catjsystem.CATSession iSession)
		{
			// This model has no tab rendering, and its object is always reported valid without
			// loading it.
			return null;
		}

		//-------------------------------------------------------------------
		public virtual bool isObjectValid()
		{
			return true;
		}

		//-------------------------------------------------------------------
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		//-------------------------------------------------------------------
		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	} // End of class PPRObjectPersistenciesModel

} // End of namespace com.quavanex.PPRNBregistry.services.persistency.query
