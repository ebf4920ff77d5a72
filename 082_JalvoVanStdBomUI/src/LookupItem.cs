/*
 * Wraps one key/value pair so it can serve as a list item. It displays and sorts by the value's
 * text while still exposing the key. DictionaryEntry is a struct, so the item holds its own copy
 * of the pair.
 */
using System;
using System.Collections;

namespace JalvoVan.Std.Bom.UI
{
	/// <summary>
	/// An item in a combo box for lookup.
	/// </summary>
	public class LookupItem :  IComparable , IConvertible
	{
		private DictionaryEntry entry;

		/// <summary>
		/// Constructs the lookup item.
		/// </summary>
		/// <param name="entry">The lookup entry.</param>
		public LookupItem(DictionaryEntry entry) 
		{
			this.entry = entry;
		}

		/// <summary>
		/// Gets the key of the entry.
		/// </summary>
		public object Key
		{
			get { return this.entry.Key; }
		}

		/// <summary>
		/// Gets the value of the entry.
		/// </summary>
		public object Value
		{
			get { return this.entry.Value; }
		}

		/// <summary>
		/// The display text is the value's text. A null value makes this throw, and so does
		/// sorting, which relies on it.
		/// </summary>
		public override string ToString()
		{
			return this.entry.Value.ToString();
		}

		/// <summary>
		/// Ordering compares the upper-cased text of both sides, so case does not affect order. For
		/// example, "apple" sorts before "Banana" because "APPLE" precedes "BANANA". Any object can
		/// be compared through its ToString, and a null argument throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			// string.Compare without options is culture-sensitive, so the order can vary with the
			// current culture.
			return string.Compare(this.ToString().ToUpper() , obj.ToString().ToUpper());
		}

		#region IConvertible Members

		TypeCode System.IConvertible.GetTypeCode()
		{
			throw new NotImplementedException();
		}

		bool System.IConvertible.ToBoolean(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		char System.IConvertible.ToChar(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		sbyte System.IConvertible.ToSByte(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		byte System.IConvertible.ToByte(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		short System.IConvertible.ToInt16(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		ushort System.IConvertible.ToUInt16(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		int System.IConvertible.ToInt32(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		uint System.IConvertible.ToUInt32(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		long System.IConvertible.ToInt64(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		ulong System.IConvertible.ToUInt64(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		float System.IConvertible.ToSingle(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		double System.IConvertible.ToDouble(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		decimal System.IConvertible.ToDecimal(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		DateTime System.IConvertible.ToDateTime(IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The format provider is ignored, and the conversion returns the same display text as
		/// ToString().
		/// </summary>
		string System.IConvertible.ToString(IFormatProvider provider)
		{
			return this.ToString();
		}

		object System.IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
