/*
 * Declares a typed clone contract and a strategy contract for checking mappers against node
 * mappings.
 */
using System;


namespace JalvoVan.Std.Bom.Maps
{
	public interface ICloneable<T>
	{
		T Clone();
	}

	public interface IMapperValidationStrategy
	{
		bool IsMapperValid(Interfaces.IMapper mapper, Interfaces.INodeMapping nodeMapping);
		bool CanHanbdle(Interfaces.IMapper mapper);
	}
}
