/*
 * Builds a relationship from a mapped link. Shared fields come from ConvertBasics, and then each
 * endpoint's object id and class id are turned into an oid.
 */
using System;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	class JalvoVanLinkToRelationship : JalvoVanObjectToBasic
	{
		public static mxffffRelationship Convert(IMappedLink SmLink)
		{
			mxffffRelationship mxRelationship = new mxffffRelationship();
			ConvertBasics(SmLink,mxRelationship); 
			mxRelationship.from = OidConverter.ConvertToOid(SmLink.FromObjectId, SmLink.FromClassId);
			mxRelationship.to = OidConverter.ConvertToOid(SmLink.ToObjectId, SmLink.ToClassId);
			return mxRelationship;
		}	
	}
}
