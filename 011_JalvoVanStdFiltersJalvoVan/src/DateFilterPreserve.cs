/*
 * Rebuilds a saved date-effectivity tree filter from user configuration entries keyed by node
 * super class, and by product and product view when a view is given. It reads the DateFrom,
 * DateUntil, AllowOverLapping and CurrentDate entries, then picks a range, single date, current
 * date or no filter.
 */
namespace JalvoVan.Std.Filters.JalvoVan
{
	using System;
	using Data.JalvoVan.Interfaces;
	using global::JalvoVan.Std.Common.Interfaces;
	using global::JalvoVan.Std.Data.Interfaces;
	using global::JalvoVan.Std.Filters.Interfaces;
	using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;

	public class DateFilterPreserve : IFilterPreserve
	{
		private readonly IFormats bomFormats;
		private readonly SmConfig configuration;

		#region Constructors

		public DateFilterPreserve(ISmSession smSession, IFormats bomFormats)
		{
			this.configuration = smSession.Config;
			this.bomFormats = bomFormats;
		}

		#endregion

		#region Implementation of IFilterPreserve

		public IFilterDefinition GetValue(INodeType sourceNodeType, IProduct product, IProductView productView)
		{
			string[] envString;
			// Throws InvalidCastException unless the node type is an IJalvoVanNodeType.
			short superClassId = ((IJalvoVanNodeType)sourceNodeType).SmClass.ClassId;

			string dateFromKey, dateUntilKey, allowOverLappingKey, CurrentDateKey;
			// A view whose ID is int.MinValue counts as no view, so the shorter per-class keys are
			// used. In this branch product must be non-null. envString holds one value per
			// placeholder after $User, in key order.
			if (productView != null && !productView.ID.Equals(int.MinValue))
			{
				dateFromKey = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\DateFrom";
				dateUntilKey = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\DateUntil";
				allowOverLappingKey = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\AllowOverLapping";
				CurrentDateKey = "$User\\Tree Filter-$SuperClassId-$ProductId-$ProductView\\CurrentDate";
				envString = new[] {superClassId.ToString(), product.ID.ToString(), productView.ID.ToString()};
			}
			else
			{
				dateFromKey = "$User\\Tree Filter-$SuperClassId\\DateFrom";
				dateUntilKey = "$User\\Tree Filter-$SuperClassId\\DateUntil";
				allowOverLappingKey = "$User\\Tree Filter-$SuperClassId\\AllowOverLapping";
				CurrentDateKey = "$User\\Tree Filter-$SuperClassId\\CurrentDate";
				envString = new[] {superClassId.ToString()};
			}

			var dateFromStr = configuration.get_ExpandValue(dateFromKey, envString);
			// Convert.ToDateTime turns a missing (null) entry into DateTime.MinValue and throws
			// FormatException on unparseable text.
			var dateFrom = Convert.ToDateTime(dateFromStr);

			var dateUntilStr = configuration.get_ExpandValue(dateUntilKey, envString);
			var dateUntil = Convert.ToDateTime(dateUntilStr);

			var allowOverLapping = configuration.get_ExpandValue(allowOverLappingKey, envString);
			var allowOverLappingBool = false;
			// Only "yes", in any letter case, enables overlapping; null or any other text leaves
			// it false.
			if (allowOverLapping != null && allowOverLapping.ToLower().Equals("yes"))
			{
				allowOverLappingBool = true;
			}

			var effectivityType = DateEffectivityOptionsEnum.Range;
			// Equal bounds give a single date; two missing entries both become MinValue and land
			// here too.
			if (dateFrom.Equals(dateUntil))
			{
				effectivityType = DateEffectivityOptionsEnum.Date;
			}

			var currentDate = configuration.get_ExpandValue(CurrentDateKey, envString);
			// Any stored CurrentDate value other than "no" switches the type to currentdate here. Only
			// the check at the end can undo that.
			if (currentDate != null && !currentDate.ToLower().Equals("no"))
			{
				dateFrom = DateTime.Now;
				dateUntil = DateTime.Now;
				effectivityType = DateEffectivityOptionsEnum.Now;
				
			}

			// Example: no entries at all gives MinValue bounds and type Date above, and then
			// NoFilter here with both bounds set to now.
			if (dateFromStr == null && dateUntilStr == null)
			{
				if (currentDate == null || currentDate.ToLower().Equals("no"))
				{
					effectivityType = DateEffectivityOptionsEnum.NoFilter;
					dateFrom = DateTime.Now;
					dateUntil = DateTime.Now;
				}
			}
			
			return new DateEffectivityFilter(dateFrom, dateUntil, bomFormats.DateFormat, effectivityType, allowOverLappingBool);
		}

		#endregion
	}
}
