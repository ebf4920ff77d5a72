/*
 * Exposes an attribute list as a forward-only cursor. MoveNext advances an index that starts at -1
 * and wraps the item at that index in a new ProviderAttributeConvertor, which Current returns
 * until the next move. Reset rewinds the cursor to the start. HelperAttribute forwards every
 * IAttribute property to one wrapped attribute.
 */
using System;

using Jalvovan.Std.Foundation.DataProvider.Schema;

using JalvoVan.Std.Foundation.Logger;

namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
	/// <summary>
	/// Each property reads the wrapped attribute on every access, so it reflects that object's
	/// current values.
	/// </summary>
	class HelperAttribute : IAttribute
	{
		IAttribute m_attribute;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="attribute">An attribute.</param>
		public HelperAttribute(IAttribute attribute)
		{
			m_attribute = attribute;
		}

		#region IAttribute Members

		public string Name
		{
			get { return m_attribute.Name; }
		}

		public int Size
		{
			get { return m_attribute.Size; }
		}

		public AttributeType Type
		{
			get { return m_attribute.Type; }
		}

		public bool IsPrimary
		{
			get { return m_attribute.IsPrimary; }
		}

		#endregion
	}

	internal class Attributes : IAttributes
	{
		IAttributeList m_attributes;
		IProviderAttribute m_current;
		/// <summary>
		/// Starts at -1, so the first MoveNext yields the first attribute.
		/// </summary>
		int m_index; //the iterator index.

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="attributes">The list of attributes.</param>
		public Attributes(IAttributeList attributes)
		{
			m_attributes = attributes;
			m_index = -1;
		}

		#region IAttributes Members

		public void Reset()
		{
			Logger.Log(LogTypes.Method, "> at.Reset");
			m_index = -1;
			m_current = null;
			Logger.Log(LogTypes.Method, "< at.Reset");
		}

		/// <summary>
		/// Null before the first MoveNext and after Reset.
		/// </summary>
		public IProviderAttribute Current
		{
			get { return m_current; }
		}

		/// <summary>
		/// For a list of 2, calls return true, true, false; later calls keep returning false, and
		/// exceptions are logged, then rethrown.
		/// </summary>
		public bool MoveNext()
		{
			try
			{
				m_index++;
				if (m_attributes.Count > m_index)
				{
					IAttribute attribute = m_attributes[m_index];
					m_current = new ProviderAttributeConvertor(attribute);
					return true;
				}

				return false;
			}
			catch(Exception e)
			{
				Logger.Log(LogTypes.Error, "< at.MoveNext {0}", e.Message);
                throw;
			}
		}

		#endregion
	}
}
