using System;
using JalvoVan.Std.Foundation.Data;

namespace JalvoVan.Std.Web.UI.WebControls.ObjectTreeGrid
{
	/// <summary>A row of an object grid: the PLM object it shows.</summary>
	[Serializable]
	public class ObjectTreeGridNode
	{
		private ObjectIdentifier smObject;

		public ObjectTreeGridNode(ObjectIdentifier smObject)
		{
			this.smObject = smObject;
		}

		public ObjectIdentifier Object
		{
			get { return smObject; }
		}
	}
}
