/*
 * Decides whether an attribute definition passes the filter. With service exclusion off, every
 * attribute matches; with it on, only attributes whose IsServiceAttribute is false match. The hash
 * reflects only that one flag.
 */
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Summary description for AttributeFilterProvider.
	/// </summary>
	public class AttributeFilterProvider : IAttributeFilterProvider
	{
		private bool excludeServiceAttributes = false;

		public AttributeFilterProvider()
		{
		}

		#region IAttributeFilterProvider Members

		public bool IsMatch(IAttributeDefinition attribute)
		{
			if (!this.excludeServiceAttributes)
			{
				return true;
			}
			else
			{
				return !attribute.IsServiceAttribute;
			}
		}

		public bool ExcludeServiceAttributes
		{
			get
			{
				return this.excludeServiceAttributes;
			}
			set
			{
				this.excludeServiceAttributes = value;
			}	
		}

		#endregion

		/// <summary>
		/// Returns 1 when service attributes are excluded and 0 otherwise; this value feeds the
		/// Filter's combined hash.
		/// </summary>
		public override int GetHashCode()
		{
			return this.excludeServiceAttributes.GetHashCode();
		}

		public static IAttributeFilterProvider Create()
		{
			return new AttributeFilterProvider();
		}
	}
}
