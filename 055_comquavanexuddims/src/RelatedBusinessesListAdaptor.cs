using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class RelatedBusinessesList.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IRelatedBusinessesList;")]
	public class RelatedBusinessesListAdaptor:com.quavanex.uddiitf.IRelatedBusinessesList
	{
		/// <summary> RelatedBusinessesList.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.RelatedBusinessList _relatedBusinessesList;
		
		/// <summary> Creates a new RelatedBusinessesListAdaptor.</summary>
		[JavaFlags(0)]
		public RelatedBusinessesListAdaptor(Microsoft.Uddi.RelatedBusinessList relatedBusinessesList)
		{
			// Read-only view. Must not be null, since every getter dereferences it.
			_relatedBusinessesList = relatedBusinessesList;
		}
		
		/// <summary> Gets the operator name.
		/// 
		/// </summary>
		/// <returns> string containing the operator name
		/// </returns>
		virtual public System.String getOperator()
		{
			return _relatedBusinessesList.Operator;
		}
		
		/// <summary> Gets the truncated attribute.
		/// 
		/// </summary>
		/// <returns> boolean containing whether truncation happened
		/// 
		/// </returns>
		virtual public bool getTruncated()
		{
			// Converter.fromTruncated turns the UDDI truncated value into a bool. When it is true,
			// getRelatedBusinessInfos may not return every match.
			return Converter.fromTruncated(_relatedBusinessesList.Truncated);
		}
		
		/// <summary> Gets a vector of all relatedBusinessInfos.
		/// 
		/// </summary>
		/// <returns> Vector containing the relatedBusinessInfos.
		/// </returns>
		/// <seealso cref="IRelatedBusinessInfo">
		/// </seealso>
		virtual public java.util.Vector getRelatedBusinessInfos()
		{
			// Converter runs on every call. The elements are IRelatedBusinessInfo wrappers.
			return Converter.fromRelatedBusinessInfos(_relatedBusinessesList.RelatedBusinessInfos);
		}
		
		/// <summary>
		/// Shallow copy: both copies share the wrapped list.
		/// </summary>
		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
