using System;
using System.Collections;
using System.Xml;

namespace JalvoVan.Std.Foundation.Integration.Objects
{
	/// <summary>
	/// The CAD tree of a state package: its documents (files and components, with the PLM object each is
	/// saved as once saved) and the links between them; its text form is XML
	/// (&lt;TreeData&gt;&lt;File Id=.. /&gt;&lt;Link Parent=.. Child=.. /&gt;&lt;/TreeData&gt;, the IXF package's names).
	/// </summary>
	[Serializable]
	public class TreeData
	{
		/// <summary>A document of the tree.</summary>
		[Serializable]
		public class Node
		{
			public string Id, FileName, FileId, ComponentName, IntegrationBehavior;
			public int ClassId, ObjectId;
			public bool Root;
		}

		private ArrayList nodes = new ArrayList();
		private ArrayList links = new ArrayList();

		public ArrayList Nodes { get { return nodes; } }

		/// <summary>The links, each a pair of node ids (parent, child).</summary>
		public ArrayList Links { get { return links; } }

		public Node GetNode(string id)
		{
			foreach (Node node in nodes) if (node.Id == id) return node;
			return null;
		}

		/// <summary>Reads the tree from its XML (replacing what it held).</summary>
		public void FromString(string treeData)
		{
			nodes.Clear();
			links.Clear();
			XmlDocument document = new XmlDocument();
			document.LoadXml(treeData);
			foreach (XmlElement e in document.DocumentElement.SelectNodes("File"))
			{
				Node node = new Node();
				node.Id = e.GetAttribute("Id");
				node.FileName = e.GetAttribute("FileName");
				node.FileId = e.GetAttribute("FileId");
				node.ComponentName = e.GetAttribute("ComponentName");
				node.IntegrationBehavior = e.GetAttribute("IntegrationBehavior");
				node.ClassId = e.HasAttribute("ClassId") ? XmlConvert.ToInt32(e.GetAttribute("ClassId")) : 0;
				node.ObjectId = e.HasAttribute("ObjectId") ? XmlConvert.ToInt32(e.GetAttribute("ObjectId")) : 0;
				node.Root = e.GetAttribute("Root") == "1";
				nodes.Add(node);
			}
			foreach (XmlElement e in document.DocumentElement.SelectNodes("Link"))
			{
				links.Add(new string[] { e.GetAttribute("Parent"), e.GetAttribute("Child") });
			}
		}

		/// <summary>The tree's XML.</summary>
		public override string ToString()
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = (XmlElement)document.AppendChild(document.CreateElement("TreeData"));
			foreach (Node node in nodes)
			{
				XmlElement e = (XmlElement)root.AppendChild(document.CreateElement("File"));
				e.SetAttribute("Id", node.Id);
				e.SetAttribute("FileName", node.FileName);
				e.SetAttribute("FileId", node.FileId);
				e.SetAttribute("ComponentName", node.ComponentName);
				e.SetAttribute("IntegrationBehavior", node.IntegrationBehavior);
				e.SetAttribute("ClassId", XmlConvert.ToString(node.ClassId));
				e.SetAttribute("ObjectId", XmlConvert.ToString(node.ObjectId));
				e.SetAttribute("Root", node.Root ? "1" : "0");
			}
			foreach (string[] link in links)
			{
				XmlElement e = (XmlElement)root.AppendChild(document.CreateElement("Link"));
				e.SetAttribute("Parent", link[0]);
				e.SetAttribute("Child", link[1]);
			}
			return document.OuterXml;
		}
	}
}
