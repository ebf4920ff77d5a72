using System;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.quavanex.uddims
{
	
	/// <summary> Class InstanceDetail.
	/// 
	/// </summary>
	[JavaInterfaces("1;com/quavanex/uddiitf/IInstanceDetail;")]
	public class InstanceDetailAdaptor:com.quavanex.uddiitf.IInstanceDetail
	{
		/// <summary> InstanceDetail.
		/// 
		/// </summary>
		[JavaFlags(0)]
		public Microsoft.Uddi.ServiceType.InstanceDetail _instanceDetail;
		
		/// <summary> Creates a new InstanceDetailAdaptor.</summary>
		[JavaFlags(0)]
		public InstanceDetailAdaptor(Microsoft.Uddi.ServiceType.InstanceDetail instanceDetail)
		{
			// Kept by reference and must not be null. Every setter writes into this
			// InstanceDetail.
			_instanceDetail = instanceDetail;
		}
		
		
		/// <summary> Get the description associated with this instance detail.
		/// 
		/// </summary>
		/// <returns>     The description
		/// 
		/// </returns>
		virtual public java.util.Vector getDescriptions()
		{
			// Converter runs on every call. To change the descriptions, build a Vector and pass it
			// to setDescriptions.
			return Converter.fromDescriptions(_instanceDetail.Descriptions);
		}
		
		/// <summary> Set the description associated with this instance detail
		/// 	
		/// 
		/// </summary>
		/// <param name="descriptions">     The description
		/// 
		/// </param>
		virtual public void  setDescriptions(java.util.Vector descriptions)
		{
			// Replaces the whole Descriptions collection. Entries that are not in the given Vector
			// are dropped.
			_instanceDetail.Descriptions = Converter.toDescriptions(descriptions);
		}
		
		/// <summary> Get the document associated with this instance detail.
		/// 
		/// </summary>
		/// <returns>     The overview document
		/// 
		/// </returns>
		/// <seealso cref="IOverviewDoc">
		/// </seealso>
		virtual public com.quavanex.uddiitf.IOverviewDoc getOverviewDoc()
		{
			return Converter.fromOverviewDoc(_instanceDetail.OverviewDoc);
		}
		
		/// <summary> Set the overview document detail associated with this 
		/// service detail.
		/// 
		/// </summary>
		/// <param name="overviewDoc">     The overview document
		/// 
		/// </param>
		/// <seealso cref="IOverviewDoc">
		/// </seealso>
		virtual public void  setOverviewDoc(com.quavanex.uddiitf.IOverviewDoc overviewDoc)
		{
			// Replaces the overview document with whatever Converter.toOverviewDoc yields for the
			// argument.
			_instanceDetail.OverviewDoc = Converter.toOverviewDoc(overviewDoc);
		}
		
		/// <summary> Get the specification of the binding's data for this instance.
		/// 
		/// </summary>
		/// <returns>     The instance parameter
		/// 
		/// </returns>
		virtual public System.String getInstanceParams()
		{
			// The interface name is InstanceParams and the UDDI property is InstanceParm. Both
			// refer to the same single string.
			return _instanceDetail.InstanceParm;
		}
		
		/// <summary> Set the specification of the binding's data for this instance
		/// 	
		/// 
		/// </summary>
		/// <param name="instanceParams">     Describes the instance used or exposed
		/// 
		/// </param>
		virtual public void  setInstanceParams(System.String instanceParams)
		{
			_instanceDetail.InstanceParm = instanceParams;
		}
		
		/// <summary>
		/// Shallow copy: both copies share one InstanceDetail.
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
