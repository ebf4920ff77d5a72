// The product's UDDI client factory: getInstance loads the implementation named (type, assembly) by
// the Java system property com.quavanex.uddiitf.UddiFactory, the Microsoft UDDI one (part 055) when unset.
using java.util;

namespace com.quavanex.uddiitf
{
	/// <summary>
	/// Abstract source of every UDDI client object. Callers obtain the concrete factory only
	/// through getInstance, then build proxies and data objects from it.
	/// </summary>
	public abstract class UddiFactory
	{
		/// <summary>
		/// Set on the first getInstance call and never reset afterwards.
		/// </summary>
		private static UddiFactory _instance;

		/// <summary>
		/// Hides object's protected MemberwiseClone with a public virtual one, so callers can take
		/// a shallow copy of a factory.
		/// </summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public static UddiFactory getInstance()
		{
			// The property is read only on this first call, so changing it later has no effect.
			// GetType with true throws if the name cannot be resolved. The type needs a public
			// parameterless constructor, and the cast throws if it is not a UddiFactory.
			if (_instance == null)
				_instance = (UddiFactory) System.Activator.CreateInstance(System.Type.GetType(java.lang.System.getProperty("com.quavanex.uddiitf.UddiFactory", "com.quavanex.uddims.MsUddiFactory, com.quavanex.uddims"), true));
			return _instance;
		}

		public abstract IUddiProxy createProxy();
		public abstract IFindQualifier createFindQualifier(System.String value);
		public abstract IDiscoveryURL createDiscoveryURL(System.String text, System.String useType);
		public abstract IKeyedReference createKeyedReference();
		public abstract IName createName(System.String value, System.String lang);
		public abstract IDescription createDescription(System.String value, System.String lang);
		public abstract IPublisherAssertion createPublisherAssertion(System.String fromKey, System.String toKey, IKeyedReference keyedReference);
		public abstract ITModel createTModel(System.String name);
		public abstract IBusinessEntity createBusinessEntity();
		public abstract IBusinessService createBusinessService(System.String name, System.String businessKey, Vector templates);
		public abstract IBindingTemplate createBindingTemplate();
		public abstract IOverviewDoc createOverviewDoc();
		public abstract IAccessPoint createAccessPoint(System.String value, System.String type);
		public abstract IHostingRedirector createHostingRedirector();
		public abstract ITModelInstanceDetail createTModelInstanceDetail();
		public abstract ITModelInstanceInfo createTModelInstanceInfo();
		public abstract IInstanceDetail createInstanceDetail();
	}

	/// <summary>An error reported by the UDDI registry or its client.</summary>
	public class UddiException : java.lang.Exception
	{
	}
}
