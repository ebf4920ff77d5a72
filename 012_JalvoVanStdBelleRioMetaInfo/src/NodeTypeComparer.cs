/*
 * Orders node types by class type and then by class id, by comparing strings built from the
 * zero-padded numbers. NodeTypes.Sort relies on it.
 */
using System;
using System.Collections;

using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Summary description for NodeTypeComparer.
	/// </summary>
	internal class NodeTypeComparer : IComparer
	{
		//--------------------------------------------------------------------------
		#region IComparer Members

		public int Compare(object x, object y)
		{
			// Both items must be BaseJalvoVanNodeType or this throws.
			BaseJalvoVanNodeType nodeType1 = x as BaseJalvoVanNodeType;
			BaseJalvoVanNodeType nodeType2 = y as BaseJalvoVanNodeType;
			
			// Example: class type 3 with class id 12 gives "03.0012", which sorts before
			// "03.0105". Padding keeps string order equal to numeric order for values up to two
			// and four digits.
			string nodeTypeFullName1 = string.Format("{0}.{1}", 
				((int)nodeType1.SmClass.ClassType).ToString("00"), nodeType1.SmClass.ClassId.ToString("0000"));
			string nodeTypeFullName2 = string.Format("{0}.{1}", 
				((int)nodeType2.SmClass.ClassType).ToString("00"), nodeType2.SmClass.ClassId.ToString("0000"));
			return nodeTypeFullName1.CompareTo(nodeTypeFullName2);
		}
		#endregion
	}
}
