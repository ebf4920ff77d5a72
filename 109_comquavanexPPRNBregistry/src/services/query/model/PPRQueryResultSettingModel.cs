/*
 * Query result model for query administration settings that recognizes only the type "QUERYAdmin".
 * For that type, getAttributesDefinition returns three attribute columns whose labels come from
 * the message catalog of the CATSetting adapter, and getObject wraps a parsed portal UID in a
 * PPRObjectSettingModel. Any other type gives null from both methods. The query methods return
 * null and -1 and run no query.
 */
using System;
using com.quavanex.catjsystem;    /* CATSession */
using com.quavanex.PPRNBbase.query;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.interfaces.implementation;
using com.quavanex.PPRNBregistry.services.adapter;
using com.quavanex.PPRNBregistry.services.query.model;

namespace com.quavanex.PPRNBregistry.services.query.model
{
public class PPRQueryResultSettingModel : com.quavanex.PPRNBbase.interfaces.PPRQueryResultModelIF
{
 
  
  
  
  
  
  public virtual PPRAttributesDefinitionIF getAttributesDefinition (CATSession iSession, System.String iEnvironment, System.String iType, System.String iMask) // throws CATPPRAccessError
  {
    PPRAttributesDefinition attributes = null;
    
    
    if ("QUERYAdmin".Equals(iType)) 
    {
      // The 3 matches the three attributes added below.
      attributes = new PPRAttributesDefinition(3);
      System.String messageCatalog = PPRAdapterServices.getMessageCatalogNameForAdapter(iSession, "CATSetting");
      attributes.add(new PPRAttributeDefinition(new com.quavanex.PPRNBbase.interfaces.implementation.PPRMsgString("AttrName", messageCatalog), 0));
      attributes.add(new PPRAttributeDefinition(new com.quavanex.PPRNBbase.interfaces.implementation.PPRMsgString("AttrSource", messageCatalog), 0));
      attributes.add(new PPRAttributeDefinition(new com.quavanex.PPRNBbase.interfaces.implementation.PPRMsgString("AttrWidget", messageCatalog), 0));
    }


    
    return attributes;
  }


  
  
  public virtual PPRObjectModelIF getObject (CATSession iSession, System.String iPortalUID) // throws CATPPRAccessError
  {
    PPRObjectSettingModel obj = null;
    
    
    PortalUID uid = PortalUIDServices.convertToUID(iPortalUID);
    // An unparsable UID gives a null type, which fails the comparison below, so null is returned.
    System.String uidType = (uid != null) ? uid.getType() : null;
    
    if ("QUERYAdmin".Equals(uidType)) obj = new PPRObjectSettingModel(iSession, uid);


    return obj;
  }

  
  
  
  
  
  
  
  public virtual PPRQueryObjectsIF getQueryObjects (CATSession iSession, PPRCriteria criteria, int startRange, int endRange) // throws CATPPRAccessError
  {
    // No query
    return null;
  }
  
  
  /// <summary>
  /// Returns -1 rather than 0, so a count of -1 is distinct from an empty result.
  /// </summary>
  public virtual int getQueryObjectsCount (CATSession iSession, PPRCriteria criteria) // throws CATPPRAccessError
  {
    // No query
    return -1;
  }
  
}
}
