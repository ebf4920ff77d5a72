/*
 * Declares building designation strings for a node in three forms: both sides, one side, or the
 * fast storage form. It also declares an adjustable cache size.
 */
using System;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Interfaces
{
	
	public interface IBomNodeDesignator
	{
		string BuildDesignationString(INode node);
		string BuildOneSideDesignationString(INode node, Boolean isLeftSide);

        int CacheSize { get; set; }

        string BuildStorageDesignationStringFast(INode node);
    }


	

}
