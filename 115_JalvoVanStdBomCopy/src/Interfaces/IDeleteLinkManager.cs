using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
	public interface IDeleteLinkManager 
	{		
		//To register referenced nodes to the class
		void RegisterLinks(string mappingName, INode parentNode, ILink[] links);

		//To unregister links from saved ones
		void UnregisterLink(INode parentNode, ILink link);

		//To delete links
		void DeleteLinks(INode parentNode);

		/// <summary>
		/// Returns the links of the parent node that are still registered, which makes them
		/// candidates for deletion.
		/// </summary>
		ILink[] GetCandidatesForDeletion(INode parentNode);			

	}
}
