/*
 * Wraps a part catalog item so it can be shown and sorted as text. ToString formats the item's
 * attribute values with a given format string, and CompareTo orders items by comparing that text
 * upper-cased.
 */
using System;
using System.Collections;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
	/// <summary>
	/// This class is a decorator for IPartCatalogItem that implements the sorting mechanism.
	/// </summary>
	public class PartCatalogItemDecorator: IComparable
	{
		#region Data Members

		IPartCatalogItem partCatalogItem;
		string attributesStringFormat;

		#endregion

		#region Constractor

		public PartCatalogItemDecorator(IPartCatalogItem partCatalogItem, string attributesStringFormat)
		{
			this.partCatalogItem = partCatalogItem;
			this.attributesStringFormat = attributesStringFormat;
		}

		#endregion

		#region Interface

		public IPartCatalogItem PartCatalogItem 
		{
			get 
			{
				return this.partCatalogItem;
			}
		}

		public override string ToString()
		{
			string str;			
			ArrayList attributes = new ArrayList();
			foreach (string key in this.partCatalogItem.Attributes) 
			{
				str = this.partCatalogItem.Attributes[key];
				attributes.Add(str);
			}

			// The values fill the placeholders in enumeration order. With format {0} - {1} and
			// values 12 and Bolt, the text is 12 - Bolt. If there are fewer values than
			// placeholders, string.Format throws FormatException.
			string[] attributesArray = (string[])attributes.ToArray(typeof(string));
			return string.Format(this.attributesStringFormat, attributesArray);
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			return string.Compare(this.ToString().ToUpper(), obj.ToString().ToUpper());
		}

		#endregion
	}
}
