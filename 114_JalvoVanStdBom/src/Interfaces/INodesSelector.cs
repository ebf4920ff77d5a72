/*
 * Declares picking nodes, with a flag that allows or forbids multiple selection.
 */
using System;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	public interface INodesSelector
	{
		INode[] GetNodes(Boolean allowMultipleSelection);
	}

}
