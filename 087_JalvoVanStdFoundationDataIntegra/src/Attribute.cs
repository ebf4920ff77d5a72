/*
 * Plain data holder: the constructor copies an id, name, updatable flag and display size into
 * public fields without checking them.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Foundation.Data.Integration
{
	public class Attribute
	{  
		public int id;
		public string name;
		public bool updatable;
		public int displaySize;

		public Attribute(int id, string name, bool updatable, int displaySize) 
		{
			this.id = id;
			this.name = name;
			this.updatable = updatable;
			this.displaySize = displaySize;  
		}
	}
}
