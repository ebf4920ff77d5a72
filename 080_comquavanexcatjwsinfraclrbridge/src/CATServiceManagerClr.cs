/*
 * Exposes the CATServiceManager instance to .NET callers and wraps its Java-side results in
 * CLR-facing types. Every public method reaches the manager through getManager, which fetches it
 * on first use and caches it in _manager. Results are wrapped with ClrConverter,
 * CategorizedServiceClr or InterfaceDescriptorClr.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
    using System;
    using java.lang;
    using java.util;
    /// <summary>
    /// ServiceManager - ->.NET WebService Bridge.
    /// </summary>   
    public class CATServiceManagerClr : global::System.Object, ICATServiceManagerClr
    {
         private CATServiceManager _manager ;
       

        /// <summary>
        /// Constructs a new CATServiceManagerClr
        /// </summary>
        public CATServiceManagerClr()
        {

        } 	
        private CATServiceManager getManager()
        {
            // Once _manager is non-null, later calls return it without calling getInstance again.
            if(_manager == null)
            {  
			  
               global::System.Type dummy =typeof(CATServiceManagerClient);
               dummy = typeof(com.quavanex.catjwsinfra.transport.soap.IWsClientTransportDsSoapImpl);
               _manager = CATServiceManager.getInstance();
            }  
            
            return _manager;
        }
       

        /// <param name="iServiceName"> service ID </param>
        public ICATJWSComInterface findService(string iServiceName)
        {
            // Any exception from the lookup or the conversion is printed to the console, and the
            // caller gets null instead of an exception.
            try 
            {
                object objProxy = this.getManager().findService(iServiceName);
                return ClrConverter.ConvertToClrProxy(objProxy);
            }
            catch(global::System.Exception e)
            {
                global::System.Console.WriteLine(e);
                  return null;
            }
        }
        
         public ICategorizedServiceClr[] findServices(string[] categoryKeys, string[] categoryValues)
         {
			 // Keys and values are paired by index, so arrays of unequal length are rejected
			 // before any lookup.
			 if(categoryKeys.Length != categoryValues.Length)
			 {
			 throw new CATServiceException();
			 }
				java.util.Hashtable familyDesc = new java.util.Hashtable();

                int indexCat = 0;
				int nbCat = categoryKeys.Length;
				for(;indexCat < nbCat; ++indexCat)
				{
					// A repeated key keeps its last value: keys {"a","a"} with values {"1","2"}
					// give a filter holding a=2.
					familyDesc.put(categoryKeys[indexCat], categoryValues[indexCat]);
				}
				java.util.Vector res = this.getManager().findServices(familyDesc);
                
				ICategorizedServiceClr [] services = null;
				
				// A null result yields null rather than an empty array, while an empty Vector
				// yields a zero-length array.
				if(res != null)
				{
                    services = new ICategorizedServiceClr[res.size()];
					int indexInterfaceDesc = 0;

                    int maxIndexInterfaecDesc = res.size();
					for(;indexInterfaceDesc < maxIndexInterfaecDesc; ++indexInterfaceDesc)
					{
						services[indexInterfaceDesc] = new CategorizedServiceClr(
							(CategorizedService)res.elementAt(indexInterfaceDesc));
					}
				}

				return services;
         }


    public  IInterfaceDescriptorClr getInterface(global::System.String iServiceName)
    {
		
		InterfaceDescriptor descriptor = (InterfaceDescriptor)this.getManager().getInterface(iServiceName);

		IInterfaceDescriptorClr iDescriptorClr = null;
		// A lookup that finds no descriptor returns null instead of a wrapper.
		if(descriptor != null)
		{
			iDescriptorClr = new InterfaceDescriptorClr(descriptor);	
		}

		return iDescriptorClr;
		      
    }



    }
}
