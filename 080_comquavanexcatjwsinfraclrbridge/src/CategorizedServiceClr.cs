/*
 * Wraps one CategorizedService for .NET callers, reading its category Hashtable once at
 * construction and answering name and value queries from it.
 */
namespace com.quavanex.catjwsinfra.clrbridge
{
	using java.lang;
	using java.util;

	internal class CategorizedServiceClr : ICategorizedServiceClr
	{
		private CategorizedService _service ;
		private Hashtable _categories;
		
		internal CategorizedServiceClr(CategorizedService service)
		{
			_service = service;
			_categories = service.getCategories();

		}

		public string getId()
		{
			return _service.getId();
		}

		public ICATJWSComInterface getProxy()
		{
			object objProxy = _service.getProxy();

			return ClrConverter.ConvertToClrProxy(objProxy);
		
		}

		
		public string[] getCategoryNames()
		{
			// Names are filled in the Hashtable's enumeration order, and each key must be a string
			// or the cast throws.
			string [] names = new string[_categories.size()];
			
			Enumeration keyList = _categories.keys();
	        
            int i = 0;
			while(keyList.hasMoreElements())
			{
				names[i] = (string)keyList.nextElement();
				i = i + 1;
			}
			
			return names;
		
		}
		
		public string getCategoryValue(string categoryKey)
		{
			// An absent key returns null.
			return (string)_categories.get(categoryKey);
		
		}

	}

}
