/*
 * Pairs a source and a target node type name as read-only strings.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.MappingDetailsControl
{
	public interface INodeMappingDetail
	{
		string TargetNodeTypeName { get; }
		string SourceNodeTypeName { get; }
	}
}
