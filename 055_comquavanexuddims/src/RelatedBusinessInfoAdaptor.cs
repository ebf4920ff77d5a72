using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class RelatedBusinessInfo.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IRelatedBusinessInfo;")]
	public class RelatedBusinessInfoAdaptor:com.quavanex.uddiitf.IRelatedBusinessInfo
	{
		/// <summary> RelatedBusinessInfo.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.Business.RelatedBusinessInfo _info;
		
		/// <summary> Creates a new RelatedBusinessInfoAdaptor.</summary>
		[JavaFlags(0)]
		public RelatedBusinessInfoAdaptor(Microsoft.Uddi.Business.RelatedBusinessInfo info)
		{
			// Read-only view. Must not be null, since every getter dereferences it.
			_info = info;
		}
		
		/// <summary> Gets the businessKey associated in the businessInfo.
		/// 
		/// </summary>
		/// <returns> string containing the business key
		/// </returns>
		virtual public System.String getBusinessKey()
		{
			return _info.BusinessKey;
		}
		
		/// <summary> Gets the name in the businessInfo.
		/// 
		/// </summary>
		/// <returns> Vector containing the name in the businessInfo.
		/// </returns>
		/// <seealso cref="IName">
		/// </seealso>
		virtual public java.util.Vector getNames()
		{
			return Converter.fromNames(_info.Names);
		}
		
		/// <summary> Gets the description in the businessInfo.
		/// 
		/// </summary>
		/// <returns> Vector containing the description in the businessInfo.
		/// </returns>
		/// <seealso cref="IDescription">
		/// </seealso>
		virtual public java.util.Vector getDescriptions()
		{
			return Converter.fromDescriptions(_info.Descriptions);
		}
		
		/// <summary> Gets the sharedRelationShip.
		/// 
		/// </summary>
		/// <returns> the sharedRelationShip
		/// </returns>
		virtual public com.quavanex.uddiitf.ISharedRelationships getSharedRelationShips()
		{
			// The UDDI object holds an array of SharedRelationships, while the interface exposes a
			// single one.
			Microsoft.Uddi.Business.SharedRelationships[] uddiSharedRelationsItems = _info.SharedRelationships;
			
			// Guards against both a null and an empty array, so neither case reaches the index
			// below.
			if (uddiSharedRelationsItems != null && uddiSharedRelationsItems.Length > 0)
			{
				// Only the first entry is returned. Any further entries are not reachable through
				// this adaptor.
				return Converter.fromSharedRelationships(uddiSharedRelationsItems[0]);
			}
			
			// Callers must handle null: it is returned when there are no shared relationships at
			// all.
			return null;
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227076)]
		virtual public System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public  override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
