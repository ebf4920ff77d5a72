using System;
using System.Collections.Specialized;

using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.BelleRio.MetaInfo
{
	/// <summary>
	/// Implementation of IBehaviorFilter
	/// Provides filter capability for extracting only instances that their
	/// behaviors are passing the filter (IBehavior.Name == behaviorName)
	/// For example: extracts all instances from Replica R1 except for instances
	/// that does not support DocumentManagement behavior.
	/// </summary>
	public class BehaviorFilter : IBehaviorFilterProvider
	{
		private StringCollection behaviorNames = new StringCollection();
			
		internal BehaviorFilter()
		{
		}

		#region IBehaviorFilter Members

		public bool IsMatch(IBehavior behavior)
		{
			// An empty name list means no behaviour filtering, so every behaviour matches.
			if (this.behaviorNames.Count == 0)
			{
				return true;
			}
			return this.behaviorNames.Contains(behavior.Name);
		}

		/// <summary>
		/// Duplicate names are rejected rather than ignored.
		/// </summary>
		public void Add(string name)
		{
			if (behaviorNames.Contains(name))
			{
				throw (new ApplicationException(
					string.Format("Name '{0}' already defined in BehaviorFilter", name)));
			}
			behaviorNames.Add(name);
		}

		#endregion

		/// <summary>
		/// Summing per-name hashes makes the result independent of the order names were added.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0;
			foreach (string behaviorName in this.behaviorNames)
			{
				hashCode += behaviorName.GetHashCode();
			}
			return hashCode;
		}

		public static IBehaviorFilterProvider Create()
		{
			return new BehaviorFilter();
		}
	}
}
