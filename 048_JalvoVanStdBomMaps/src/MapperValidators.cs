using System;
using System.Collections;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	/// <summary>
	/// A copy mapper is valid when it names both attributes and the source value fits the
	/// target: same type, or a text target (which takes any value).
	/// </summary>
	public class CopyMapperValidator : IMapperValidator
	{
		private ICopyMapper mapper;

		public void SetMapper(IMapper mapper)
		{
			this.mapper = (ICopyMapper)mapper;
		}

		public bool Validate()
		{
			if (mapper == null || mapper.SourceAttribute == null || mapper.TargetAttribute == null)
				return false;
			AttributeTypeEnum source = mapper.SourceAttribute.AttributeType.Type;
			AttributeTypeEnum target = mapper.TargetAttribute.AttributeType.Type;
			return source == target || target == AttributeTypeEnum.String || target == AttributeTypeEnum.Text;
		}
	}

	/// <summary>
	/// A default value mapper is valid when it names its target and the value fits it: a date
	/// for a date, a whole number for an integer, a number for a real, a key of the lookup for
	/// a lookup (when a lookup factory is given).
	/// </summary>
	public class DefaultValueMapperValidator : IMapperValidator
	{
		private readonly ILookupFactory lookupFactory;
		private IDefaultValueMapper mapper;

		public DefaultValueMapperValidator()
		{
		}

		public DefaultValueMapperValidator(ILookupFactory lookupFactory)
		{
			this.lookupFactory = lookupFactory;
		}

		public void SetMapper(IMapper mapper)
		{
			this.mapper = (IDefaultValueMapper)mapper;
		}

		public bool Validate()
		{
			if (mapper == null || mapper.TargetAttribute == null)
				return false;
			object value = mapper.DefaultValue;
			if (value == null)
				return true;
			double number;
			switch (mapper.TargetAttribute.AttributeType.Type)
			{
				case AttributeTypeEnum.Date:
					return value is DateTime;
				case AttributeTypeEnum.Integer:
					long whole;
					return long.TryParse(Convert.ToString(value), out whole);
				case AttributeTypeEnum.Real:
					return double.TryParse(Convert.ToString(value), out number);
				case AttributeTypeEnum.Lookup:
					ILookup lookup = lookupFactory == null ? null : lookupFactory.GetLookup(mapper.TargetAttribute);
					if (lookup == null)
						return true;
					foreach (DictionaryEntry entry in lookup)
						if (Equals(Convert.ToString(entry.Key), Convert.ToString(value)))
							return true;
					return false;
			}
			return true;
		}
	}

	/// <summary>A sequence mapper is valid when it names its target and a sequence.</summary>
	public class SequenceMapperValidator : IMapperValidator
	{
		private ISequenceMapper mapper;

		public void SetMapper(IMapper mapper)
		{
			this.mapper = (ISequenceMapper)mapper;
		}

		public bool Validate()
		{
			return mapper != null && mapper.TargetAttribute != null && !string.IsNullOrEmpty(mapper.SequenceName);
		}
	}
}
