/*
 * Supplies the query-result model for persisted queries and selections, recognized by the types
 * "QUERYPERSIST" and "SELECTPERSIST". getAttributesDefinition returns a fixed five-column
 * definition for those types. getObject wraps a matching PortalUID in a
 * PPRObjectPersistenciesModel. For any other type, both return null.
 */
namespace com.quavanex.PPRNBregistry.services.persistency.query
{
	using System;
	using PPRAttributeDefinition = com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributeDefinition;
	using PPRAttributesDefinition = com.quavanex.PPRNBbase.interfaces.implementation.PPRAttributesDefinition;
	using PPRMsgString = com.quavanex.PPRNBbase.interfaces.implementation.PPRMsgString;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using PPRNLSStringIF = com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF;
	using PPRAttributesDefinitionIF = com.quavanex.PPRNBbase.interfaces.PPRAttributesDefinitionIF;
	using PPRObjectModelIF = com.quavanex.PPRNBbase.interfaces.PPRObjectModelIF;
	using PPRQueryObjectsIF = com.quavanex.PPRNBbase.interfaces.PPRQueryObjectsIF;
	using PPRQueryResultModelIF = com.quavanex.PPRNBbase.interfaces.PPRQueryResultModelIF;
	using PortalUID = com.quavanex.PPRNBbase.uid.PortalUID;
	using PortalUIDServices = com.quavanex.PPRNBbase.uid.PortalUIDServices;
	using PPRCriteria = com.quavanex.PPRNBbase.query.PPRCriteria;

	/// <summary>
	/// Implements PPRQueryResultModelIF without keeping any state, so each call works only from its
	/// arguments.
	/// </summary>
	public class PPRQueryResultPersistenciesModel : PPRQueryResultModelIF
	{
		public virtual PPRAttributesDefinitionIF getAttributesDefinition(CATSession iSession,
																			   string iEnvironment,
																			   string iType,
																			   string iMask)
		{
			// Only iType decides the result: iEnvironment and iMask are not read, and any other
			// type returns null.
			PPRAttributesDefinition att = null;
			if ("QUERYPERSIST".Equals(iType) ||
				"SELECTPERSIST".Equals(iType))
			{
				// Capacity 5 matches the five columns added below, each labelled by a PPRMsgString
				// from PPRAccess_Query and created with 0 as its second argument.
				att = new PPRAttributesDefinition(5);
				att.add( new PPRAttributeDefinition(new PPRMsgString("AttrName","PPRAccess_Query"), 0));
				att.add( new PPRAttributeDefinition(new PPRMsgString("AttrSource","PPRAccess_Query"), 0));
				att.add( new PPRAttributeDefinition(new PPRMsgString("AttrEnv","PPRAccess_Query"), 0));
				att.add( new PPRAttributeDefinition(new PPRMsgString("AttrType","PPRAccess_Query"), 0));
				att.add( new PPRAttributeDefinition(new PPRMsgString("AttrValue","PPRAccess_Query"), 0));
			}
			return att;
		}


		public virtual PPRObjectModelIF getObject(CATSession iSession, string iPortalUID)
		{
			PPRObjectPersistenciesModel returned = null;
			PortalUID p = PortalUIDServices.convertToUID(iPortalUID);	
			// If conversion yields a null UID, the type is null and matches neither type string,
			// so null is returned without an exception.
			string type = (p != null)?p.getType():null;

			if ("QUERYPERSIST".Equals(type) ||
				"SELECTPERSIST".Equals(type))
				returned = new PPRObjectPersistenciesModel(iSession, p);
			return returned;
		}

		public virtual PPRQueryObjectsIF getQueryObjects(CATSession iSession, PPRCriteria criteria, int startRange, int endRange) {  return null; }

		public virtual int getQueryObjectsCount(CATSession iSession, PPRCriteria criteria) {  return -1; }
	}
}
