/*
 * Copies the fields that every mapped item shares onto a basics target; the object and link
 * converters call it first.
 */
using System;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;	

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public abstract class JalvoVanObjectToBasic
	{
		public static void ConvertBasics(IMappedItem SmObject, mxffffBasics BasicMxObject)
		{
			BasicMxObject.oid = OidConverter.ConvertToOid(SmObject.Id, SmObject.ClassId);
			BasicMxObject.type = SmObject.Type;
			// The new array has the same length and order as the source pairs, so an empty source
			// gives an empty array, not null.
			BasicMxObject.attributes = new mxffffNVPair[SmObject.Attributes.Length];
			for (int index = 0; index < SmObject.Attributes.Length; index++)
			{
				mxffffNVPair nvPair = new mxffffNVPair();
				nvPair.name = SmObject.Attributes[index].Key;
				nvPair.value = SmObject.Attributes[index].Value;
				BasicMxObject.attributes[index] = nvPair;
			}
		}
	}
}
