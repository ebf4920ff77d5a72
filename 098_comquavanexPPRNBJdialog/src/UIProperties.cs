/*
 * Loads "properties/<name>.properties" through JExtProperties and serves named lists from it,
 * caching each list in _propTable on first use. A list X is defined by an integer property X
 * giving the count, the entries X.0 through X.(count-1) naming items, and optional X.<item>
 * values. getPropNameList builds a Hashtable from decoded item to value and returns its keys,
 * sorted on request. getPropValue calls getPropNameList to make sure the list is cached, then
 * reads one value from it. A subclass may place a Vector in _propTable, whose elements are then
 * enumerated as they are.
 */
using System;
namespace com.quavanex.PPRNBJdialog
{
	using CATSession = com.quavanex.catjsystem.CATSession;
	using CATSortServices = com.quavanex.catjsystem.CATSortServices;
	using CATTrace = com.quavanex.catjsystem.CATTrace;
	using JExtProperties = com.quavanex.PPRNBbase.resource.JExtProperties;
	using EncodeDecodeString = com.quavanex.PPRNBbase.utils.EncodeDecodeString;
	using CloneNotSupportedException = java.lang.CloneNotSupportedException;
	using NegativeArraySizeException = java.lang.NegativeArraySizeException;
	using Object = java.lang.Object;
	using StringBuffer = java.lang.StringBuffer;
	using Enumeration = java.util.Enumeration;
	using Hashtable = java.util.Hashtable;
	using Properties = java.util.Properties;
	using Vector = java.util.Vector;
	using IOException = java.io.IOException;
	public class UIProperties
	{
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public JExtProperties _properties;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public System.String _repoName;
		[com.ms.vjsharp.cor.JavaFlags(12)]
		public static CATTrace _trace = new CATTrace("PPRNBJdialog");
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Hashtable _propTable;
		public UIProperties(System.String propertyName):this(CATSession.getCurrentSession(), propertyName)
		{
		}
		public UIProperties(CATSession session, System.String propertyName)
		{
			_properties = null;
			_repoName = null;
			_propTable = new Hashtable();
            
			// The separator comes from Java system properties; with "/", the name BaseTree gives
			// "properties/BaseTree.properties".
			System.String sep = java.lang.System.getProperty("file.separator");
			System.String fileName = "properties" + sep + propertyName + ".properties";
            
			try
			{
				// An IOException is printed and swallowed, leaving _properties null, so lists not
				// already in _propTable cannot be built later.
				_properties = new JExtProperties(fileName, null);
			}
			catch (IOException ioe)
			{
				ioe.printStackTrace();
			}
			_repoName = propertyName;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual Enumeration getPropNameList(System.String prop)
		{
			return getPropNameList(prop, false);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual Enumeration getPropNameList(System.String prop, bool sort)
		{
			System.Object obj = _propTable.get(prop);
			_trace.println("getPropNameList ["+prop+"]="+obj);
			if (obj == null)
			{
				int size = _properties.getIntProperty(prop);
				Hashtable values = new Hashtable();
				for (int i = 0; i < size; i++)
				{
					System.String item = _properties.getProperty(prop + "."+ i);
					// The value is looked up with the raw item text, while the map key is the
					// decoded text. For example, X=2, X.0=a, X.1=b and X.a=1 give a mapped to "1"
					// and b mapped to an empty string.
					System.String defVal = _properties.getProperty(prop + "."+  item);
					System.String txt = EncodeDecodeString.decode(item);
                    
					// A Java Hashtable cannot store null values, so an empty string marks an item
					// that has no value.
					if (defVal != null)
						values.put(txt, defVal);
					else
						values.put(txt, "");
				}
				_propTable.put(prop, values);
				obj = values;
			}
            
			int count = 0;
			Enumeration enumeration = null;
			// If the cached object is neither a Hashtable nor a Vector, enumeration stays null and
			// the unsorted path returns null.
			if (obj is Hashtable)
			{
				count = ((Hashtable) obj).size();
				enumeration = ((Hashtable) obj).keys();
			}
			else if (obj is Vector)
			{
				count = ((Vector) obj).size();
				enumeration = ((Vector) obj).elements();
			}
            
			if (sort)
			{
    
				// At most count elements are copied, then sorted with the string comparator from
				// CATSortServices. Without sorting, Hashtable key order is unspecified.
				System.Object[] toSort = new System.Object[count];
				int i = 0;
				while (enumeration.hasMoreElements() && i < count)
					toSort[i++] = enumeration.nextElement();
                
				CATSortServices.sort(toSort, CATSortServices.getStringComparator(true), true);
                
				Vector tmp = new Vector(count);
				for (i = 0; i < count; i++)
					tmp.addElement(toSort[i]);
                
				return tmp.elements();
			}
            
    
			return enumeration;
		}
		public virtual System.String getPropValue(System.String prop, System.String name)
		{
			if (_trace.isActivated())_trace.println("getPropValue> prop="+prop+" name="+name+"<");
			Enumeration enumeration = getPropNameList(prop);
			// Relies on the previous call having cached a Hashtable under prop; the returned
			// enumeration itself is not used.
			Hashtable obj = (Hashtable) _propTable.get(prop);
            
			return (System.String) obj.get(name);
		}
	}
}
