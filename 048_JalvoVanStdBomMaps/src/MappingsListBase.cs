using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Strategy;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	/// <summary>
	/// Node mappings in the order added, found by their source node type; Clone copies the list
	/// and clones the mappings that can be cloned.
	/// </summary>
	public class MappingsListBase<T> : IEnumerable<T>, ICloneable where T : IGenericNodeMapping
	{
		private readonly List<T> items = new List<T>();

		public void Add(T mapping)
		{
			items.Add(mapping);
		}

		public void Remove(T mapping)
		{
			items.Remove(mapping);
		}

		/// <summary>The mappings whose source node type is the given one (empty when none).</summary>
		public IList<T> Get(INodeType sourceNodeType)
		{
			return items.FindAll(m => Equals(m.SourceNodeType, sourceNodeType));
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public object Clone()
		{
			MappingsListBase<T> clone = new MappingsListBase<T>();
			foreach (T item in items)
				clone.Add(item is ICloneable ? (T)((ICloneable)item).Clone() : item);
			return clone;
		}
	}

	/// <summary>
	/// Reads a mapping storage from XML text with its XML manager; the subclass says how old it is.
	/// </summary>
	public abstract class BaseMappingStorageReader : IMappingStorageReader
	{
		protected readonly TextReader textReader;
		protected readonly IXMLManager xmlManager;

		protected BaseMappingStorageReader(TextReader textReader, IXMLManager xmlManager)
		{
			this.textReader = textReader;
			this.xmlManager = xmlManager;
		}

		public abstract long ReadTimeStamp();

		public IMappingStorage ReadMappingsStorage()
		{
			xmlManager.Read(new XMLReader(textReader));
			return xmlManager.MappingStorage;
		}
	}
}

namespace JalvoVan.Std.Bom.Maps.Interfaces
{
	/// <summary>Editable copies of the three mapper kinds, as the mapping editor (123) opens them.</summary>
	public interface IEditableCopyMapper : ICopyMapper, IEditableMapper
	{
	}

	public interface IEditableDefaultValueMapper : IDefaultValueMapper, IEditableMapper
	{
	}

	public interface IEditableSequenceMapper : ISequenceMapper, IEditableMapper
	{
	}
}

namespace JalvoVan.Std.Bom.Maps
{
	using System.Globalization;

	/// <summary>
	/// Default values of date attributes as text in the mapping file: written in an invariant
	/// form, read in that form or the user's; text that is no date gives null.
	/// </summary>
	public class DefaultValueDateAuxiliary
	{
		private const string format = "yyyy-MM-dd HH:mm:ss";

		public string DateToString(DateTime date)
		{
			return date.ToString(format, CultureInfo.InvariantCulture);
		}

		public object ValueToDate(IAttributeDefinition attributeDefinition, string value)
		{
			DateTime date;
			if (DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
				|| DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
				return date;
			return null;
		}
	}
}
