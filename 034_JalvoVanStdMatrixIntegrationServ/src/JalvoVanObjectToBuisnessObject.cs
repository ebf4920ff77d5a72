/*
 * Turns a mapped object into a business object. Basics are copied first, then policy, state and
 * name. Last, attributes are scanned and some are copied into dedicated fields.
 */
using System;
using System.Collections.Generic;
using JalvoVan.Std.MatrixIntegration.ServiceAdapter.MatrixTypes;

namespace JalvoVan.Std.MatrixIntegration.ServiceAdapter
{
	public class JalvoVanObjectToBuisnessObject : JalvoVanObjectToBasic
	{
		public static mxffffBusinessObject Convert(IMappedObject SmObject)
		{
			mxffffBusinessObject mxBourObject = new mxffffBusinessObject();
			ConvertBasics(SmObject, mxBourObject);
			mxBourObject.policy = SmObject.Policy;
			mxBourObject.state = SmObject.State;
			mxBourObject.name = SmObject.Name;

			// Each attribute stays in the generic list as well. A key is matched by its suffix, so
			// "part_revision" sets revision. If several keys share a suffix, the last one in array
			// order wins.
			foreach(System.Collections.Generic.KeyValuePair<string, string> keyValuePair in SmObject.Attributes)
			{
				if(keyValuePair.Key.EndsWith("_revision"))
				{
					mxBourObject.revision = keyValuePair.Value;
				}
				else if(keyValuePair.Key.EndsWith("_modification_date"))
				{
					mxBourObject.modified = keyValuePair.Value;
				}
				else if(keyValuePair.Key.EndsWith("_creation_date"))
				{
					mxBourObject.created = keyValuePair.Value;
				}
				else if (keyValuePair.Key.EndsWith("_locker"))
				{
					mxBourObject.locker = keyValuePair.Value;
				}
				else if (keyValuePair.Key.EndsWith("_owner"))
				{
					mxBourObject.owner = keyValuePair.Value;
				}
			}
			
			return mxBourObject;
		}
	}
}
