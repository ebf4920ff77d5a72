/*
 * Stores a relation group's id, name and image name as plain values, and keeps its items in a
 * collection that is created on first use.
 */
using System;
using System.Resources;
using JalvoVan.Std.Nls;

namespace JalvoVan.Std.Foundation.Data.Relation
{
	/// <summary>
	/// A named group of relation items.
	/// </summary>
	[Serializable]
	public class Group:IGroup
	{
		string id;
		string name;
		string imageName;
		IGroupItemCollection applyToItems;

		public Group()
		{
		}

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string ImageName
		{
			get
			{
				return imageName;
			}
			set
			{
				imageName = value;
			}
		}

		public IGroupItemCollection ApplyToItems
		{
			get
			{
				// Created on the first read and then kept, so every later read returns the same
				// instance; callers fill it directly because there is no setter.
				if (applyToItems == null)
				{
					applyToItems = new GroupItemCollection();
				}
				return applyToItems;
			}
		}

	}
}
