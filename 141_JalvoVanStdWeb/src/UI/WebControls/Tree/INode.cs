/*
 * Declares a tree node that carries text, data, a link, a check mark and images, and links to its
 * tree, parent, siblings and children.
 */
using System.Collections;
using System.ComponentModel;

namespace JalvoVan.Std.Web.UI.WebControls.Tree
{
	/// <summary>
	/// Summary description for INode.
	/// </summary>
	public interface INode
	{
		string Text {get; set;}
		string Data {get; set;}
		bool Checked {get; set;}
		/// <summary>
		/// Browsable(false) hides these identity and navigation members from the designer's
		/// property grid.
		/// </summary>
		[Browsable(false)]
		string Id {get;}
		[Browsable(false)]
		bool IsExpanded {get;}
		[Browsable(false)]
		bool IsDeleted {get;}
		string NavigateUrl {get; set;}
		[Browsable(false)]
		Tree Tree {get;}
		IList Images {get;}
		[Browsable(false)]
		INode ParentNode {get;}
		[Browsable(false)]
		INode NextSibling {get;}
		[Browsable(false)]
		INode PrevSibling {get;}
		[Browsable(false)]
		INodeCollection Children {get;}
		void Delete();
		void Expand();
		void Collapse();
		void CheckSubTree();
		void UnCheckSubTree();
	}
}
