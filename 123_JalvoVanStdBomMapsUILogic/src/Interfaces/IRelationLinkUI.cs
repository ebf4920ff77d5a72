/*
 * Relation link picker that is given a list of names and activates one entry by its position. User
 * changes come back as an index, and editing can be switched on or off.
 */
using System.Collections.Generic;
using JalvoVan.Std.Common;

namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{

	public interface IRelationLinkUI
	{
		void Clear();
		
		bool Editable { get;set; }
		
		event RelationLinkChanged OnRelationLinkChanged;
		
		void SetRelationLinksList(List<string> relationLinksNames);		
		void SetActiveRelationLink(int index);
	}
}
