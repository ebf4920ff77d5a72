/*
 * Stores data fields keyed by their Name and compares satellites by content rather than by
 * reference. The == operator holds the comparison, and Equals and != route through it.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
	public class Satellite: Dictionary<string, IDataField>, ISatellite
	{
		public static bool operator  == (Satellite first, Satellite second)
		{
			//handle 'null' == null
			if(((object)first == null) || ((object)second == null))
			{
				if(((object)first == null) && ((object)second == null))
                {
                    return true;
                }
                
                return false;
			}

			if(first.Count != second.Count)
			{
				return false;
			}

			foreach(string key in first.Keys)
			{
				// Only Value is compared, through object.Equals, so fields that differ in DataType
				// still match and two null values count as equal.
				if((second.ContainsKey(key) == false)||
					!object.Equals(second[key].Value, first[key].Value))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// XOR of field values, which is order-independent, so it agrees with the key-based
		/// equality. A null Value contributes zero.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0;
			
			foreach(IDataField dataField in this.Values)
				hashCode ^= (dataField.Value == null) ? 0 : dataField.Value.GetHashCode();	

			return hashCode;
		}

		public override bool Equals(object obj)
		{
			Satellite other = (obj as Satellite);

			// The expression other != null goes through the overloaded !=, which handles the null
			// case inside ==.
			if(other != null && other == this)
				return true;
			else
				return false;
		}

		public static bool operator != (Satellite first, Satellite second)
		{
			return !(first == second);
		}

		public void Add(IDataField field)
		{
			// Name is the key, so a duplicate Name throws from Dictionary.Add.
			Add(field.Name, field);
		}
	}
}
