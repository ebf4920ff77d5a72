/*
 * Holds a query's custom filters as a list and converts them to and from XML. Each filter becomes
 * one CustomFilter element with name and condition attributes, under a CustomFilters root.
 */
using System.Collections;
using System.Xml;
using JalvoVan.Std.Interop.JalvoVan.SmartCustomFilter;

namespace JalvoVan.Std.Foundation.Data.Queries
{
	/// <summary>
	/// Custom filters of a query, kept as XML: &lt;CustomFilters&gt;&lt;CustomFilter name="" condition=""/&gt;...
	/// </summary>
	public class CustomFilters : CollectionBase, ICustomFilters
	{
		private const string RootName = "CustomFilters";
		private const string FilterName = "CustomFilter";

		public ISmRawCustomFilter this[int index] { get { return (ISmRawCustomFilter)List[index]; } }
		public void Add(ISmRawCustomFilter customFilter) { List.Add(customFilter); }
		public bool Contains(ISmRawCustomFilter customFilter) { return List.Contains(customFilter); }
		public int IndexOf(ISmRawCustomFilter customFilter) { return List.IndexOf(customFilter); }
		public void Insert(int index, ISmRawCustomFilter customFilter) { List.Insert(index, customFilter); }
		public void Remove(ISmRawCustomFilter customFilter) { List.Remove(customFilter); }

		public XmlNode GetXml()
		{
			XmlDocument document = new XmlDocument();
			// The root is appended to a new document of its own, so the returned node's
			// OwnerDocument is that document. Adding the node to another document needs
			// ImportNode.
			XmlElement root = document.CreateElement(RootName);
			foreach (ISmRawCustomFilter filter in List)
			{
				XmlElement element = document.CreateElement(FilterName);
				element.SetAttribute("name", filter.Name);
				element.SetAttribute("condition", filter.Condition);
				root.AppendChild(element);
			}
			document.AppendChild(root);
			return root;
		}

		/// <summary>Replaces the filters with those of the node.</summary>
		public void LoadFromXml(XmlNode node)
		{
			Clear();
			// The relative XPath matches only direct CustomFilter children, so the node passed in
			// must be the CustomFilters root, such as the one GetXml returns.
			foreach (XmlNode child in node.SelectNodes(FilterName))
			{
				SmRawCustomFilterClass filter = new SmRawCustomFilterClass();
				// A child that lacks either attribute throws a NullReferenceException here,
				// leaving the list with only the filters loaded before it.
				filter.Name = child.Attributes["name"].Value;
				filter.Condition = child.Attributes["condition"].Value;
				List.Add(filter);
			}
		}
	}
}
