/*
 * Keeps an ordered list of adapter ids, read from the "Name" attribute of each "Adapter" child of
 * a node and written back by getAsXML under an "Adapters" root. setAdapterStatus adds an id when
 * given true and removes it when given false, and isAdapterInGroup and getAdapterList read the
 * list. Ids read from the node are kept as found, while addAdapter skips empty ids and ids already
 * in the list.
 */
using System;

namespace com.quavanex.PPRNBregistry.services.adapter
{
    using com.quavanex.catjsystem;
    using com.quavanex.catjsystem.catjsyxmlapp;
    using System.Collections;
    public class PPRSettingAdapterGroup
	{
		// constant Hidden

		private const string COMPONENT_NAME = "PPRNBRegistry";

		// constant Public

		public const string SETTING_REPO_NAME = "PPRNavigator";

		public const string SETTING_NAME = "AdapterSettings";


		/// <summary>
		/// Holds the adapter id strings in insertion order; the list is never null after
		/// construction.
		/// </summary>
		private ArrayList adapters;
		
		// Constructors
		
		private PPRSettingAdapterGroup() : this(null)
		{

		}
		private PPRSettingAdapterGroup(CATXMLNode node)
		{
			this.adapters = new ArrayList();

			// A null node, as from createEmptyGroup, leaves the list empty. Only the children's
			// tags are checked, not the node's own tag, and Adapter children with a missing or
			// empty Name are skipped. Duplicate names in the node are all kept.
			if (node != null)
			{
				java.util.Enumeration xmlNodes = ((CATXmlDefaultNode)node).getChildren();
				while (xmlNodes.hasMoreElements())
				{
					CATXMLNode child = (CATXMLNode)xmlNodes.nextElement();
					if (child.tagIs("Adapter"))
					{
						String attr = ((CATXmlDefaultNode)child).getAttributeValue("Name");
						if ((attr != null) && (attr.Length > 0))
							this.adapters.Add(attr);
					}
				}
			}
		}
		// End constructor
		
		// Privates

		private CATXMLNode getAsXML()
		{
			CATXMLNode adaptersXmlNode = new CATXmlDefaultNode("Adapters");

			IEnumerator  iter = this.adapters.GetEnumerator();
			while (iter.MoveNext())
			{
				String value = (String)iter.Current;

				CATXmlDefaultNode valueXmlNode = new CATXmlDefaultNode("Adapter");

				valueXmlNode.setAttr("Name", value);
				((CATXmlDefaultNode)adaptersXmlNode).addChild(valueXmlNode);
			}
			return adaptersXmlNode;
		}

		// Creation

		public static PPRSettingAdapterGroup createEmptyGroup()
		{
			return new PPRSettingAdapterGroup();
		}
		
		// Add an adapter
		private void addAdapter(String adapterId)
		{
			if (adapterId == null || adapterId.Length <= 0)
				return;
			// Contains compares string values, so adding "A" twice leaves a single entry.
			if (this.adapters.Contains(adapterId))
				return;
			this.adapters.Add(adapterId);
		}
		
		// Remove an adapter
		private void removeAdapter(String adapterId)
		{
			if (adapterId == null || adapterId.Length <= 0)
				return;
			// ArrayList.Remove deletes only the first equal entry and does nothing for an id that
			// is not in the list.
			this.adapters.Remove(adapterId);
		}
		
		// Redefine the list of adapters
		private void setAdapters(String[] adapterList)
		{
			if (adapterList == null)
				return;
			// Unlike addAdapter, this takes the new list as given, including duplicates and empty
			// entries; a null array leaves the current list unchanged.
			this.adapters.Clear();
			for (int i = 0; i < adapterList.Length; i++)
				this.adapters.Add(adapterList[i]);
		}
		
		// Is the adapter in the group
		public virtual bool isAdapterInGroup(String adapterId)
		{
			if (this.adapters == null)
				return false;
			
			if (adapterId == null || adapterId.Length <= 0)
				return false;
			
			return this.adapters.Contains(adapterId);
		}
		
		// Set the status of the adapter
		public virtual void setAdapterStatus(String adapterId, bool state)
		{
			if (state == true)
				this.addAdapter(adapterId);
			else
				this.removeAdapter(adapterId);
		}
		
		// Get the list of adapters
		public virtual String[] getAdapterList()
		{        
			// A new array is returned, so changing it does not change the group.
			String[] list = new String[adapters.Count];
			adapters.CopyTo(list, 0);
			
			return list;
		}

		
		// clone
		/**
		 * Clones the current parameter, which may then be modified.
		 * In this case the clone is just a part of cloneable mecanism.
		 */
		public new virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			PPRSettingAdapterGroup copy = (PPRSettingAdapterGroup)base.MemberwiseClone();
			// ArrayList.Clone copies the list but not its strings, which are immutable, so adding
			// or removing ids on the copy leaves the original unchanged.
			copy.adapters = (ArrayList)this.adapters.Clone();
			return copy;
		}

		// toString
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	} // End of Class PPRSettingAdapterGroup	
}
