/*
 * Declares the abstract shape of a checkable info entry and provides static helpers that work on
 * any IInfo array. The helpers filter entries by check state, serialize their ids (or a chosen
 * string property) into a ';'-joined string, and restore check state from such a string. Restoring
 * resets every entry first, so the stored string fully defines the selection. Its output lists
 * entries in array order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Interop.JalvoVan.SmRecList;
using JalvoVan.Std.Reports.Constants;
using JalvoVan.Std.Interop.JalvoVan.SmGUISrv;
using JalvoVan.Solutions.Infrastructure;

namespace JalvoVan.Std.Reports
{
    public abstract class Info : IInfo 
	{
		public abstract bool Checked { get; set; }
		public abstract int Id { get; set; }
		public abstract string Name { get; set; }
		public abstract string Description { get; set; }

		/// <summary>
		/// Keeps array order; an empty array gives an empty result, and a null array throws on the
		/// Length access.
		/// </summary>
		public static IInfo[] GetCheckedState(IInfo[] oInfos, bool bChecked)
		{
			try
			{
				//Loop through all objects
				List<IInfo> oObjects = new List<IInfo>();
				for (int i = 0; i < oInfos.Length; i++)
					if (oInfos[i].Checked == bChecked)
						oObjects.Add(oInfos[i]);
				//return
				return oObjects.ToArray();
			}
			catch { throw; }
		}

		public static IInfo[] GetCheckedState(IInfo[] oInfos)
		{
			return GetCheckedState(oInfos, true);
		}

		public static string ToIdsString(IInfo[] oInfos)
		{
			return ToIdsString(oInfos, null);
		}

		/// <summary>
		/// Returns null for a null array and an empty string for an empty one. For ids 3 and 7 the
		/// result is "3;7".
		/// </summary>
		public static string ToIdsString(IInfo[] oInfos, string sPropertyName)
		{
			if (oInfos == null) return null;
			try
			{
				//Create array
				string[] arrIds = new string[oInfos.Length];

				//Loop through all infos
				for (int i = 0; i < oInfos.Length; i++)
				{
					if (string.IsNullOrEmpty(sPropertyName))//set type's value
						arrIds[i] = oInfos[i].Id.ToString();
					else//use reflection
					{
						// DeclaredOnly limits the search to properties declared on the entry's
						// runtime type itself, so an inherited property is not found even when it
						// is public.
						BindingFlags eFlags =
							BindingFlags.DeclaredOnly |
							BindingFlags.Instance |
							BindingFlags.Public |
							BindingFlags.GetProperty;
						// The property value is cast to string, so the named property must be
						// string-typed or the cast throws.
						arrIds[i] = (string)oInfos[i].GetType().InvokeMember(
							sPropertyName,
							eFlags,
							null,
							oInfos[i],
							null);
					}
				}
				
				//join
				return string.Join(PLMDBConstants.Reports.cSeparator.ToString(), arrIds);
			}
			catch (Exception oEx) { throw oEx; }
		}

		public static void FromIdsString(IInfo[] oInfos, string value, bool bChecked)
		{
			FromIdsString(oInfos, value, bChecked, null);
		}

		public static void FromIdsString(IInfo[] oInfos, string value, bool bChecked,
			string sPropertyName)
		{
			// A null or empty value leaves every entry untouched; it does not clear the selection.
			if (oInfos == null || string.IsNullOrEmpty(value)) return;

			try
			{
				//Split
				string[] arrIds = value.Split(PLMDBConstants.Reports.cSeparator);
				if (arrIds.Length == 0) return;
				
				// Every entry is first set to the opposite of bChecked, then flipped back only
				// when its key matches. With "3;7" and bChecked true, entries 3 and 7 end checked
				// and all others unchecked. An entry whose state changes twice raises two
				// notifications.
				foreach (IInfo oInfo in oInfos)
				{
					//Set checked
					oInfo.Checked = !bChecked;

					//get raw id
					string sId;
					if (string.IsNullOrEmpty(sPropertyName)) //set type's value
						sId = oInfo.Id.ToString();
					else //use reflection
					{
						BindingFlags eFlags =
							BindingFlags.DeclaredOnly |
							BindingFlags.Instance |
							BindingFlags.Public |
							BindingFlags.GetProperty;
						sId = (string)oInfo.GetType().InvokeMember(
							sPropertyName,
							eFlags,
							null,
							oInfo,
							null);
					}

					//check for existance
					for (int i = 0; i < arrIds.Length; i++)
					{
						// The comparison is exact and ordinal, so a stored value of "3; 7" does
						// not match an entry whose key is "7".
						if (sId == arrIds[i])
						{
							oInfo.Checked = bChecked;
							break;
						}
					}
				}

			}
			catch (Exception oEx) { throw oEx; }
		}

		public static void FromIdsString(IInfo[] oInfos, string value, string sPropertyName)
		{
			FromIdsString(oInfos, value, true, sPropertyName);
		}

		public static void FromIdsString(IInfo[] oInfos, string value)
		{
			FromIdsString(oInfos, value, true);
		}

		/// <summary>
		/// Assigns only where the state differs, so unchanged entries get no setter call and raise
		/// no notification.
		/// </summary>
		public static void SelectAll(IInfo[] oInfos, bool bSelect)
		{
			try
			{
				//Loop on all infos
				foreach (IInfo oInfo in oInfos)
				{
					//get Checked
					bool bChecked = oInfo.Checked;

					//check if selection is required
					if (bChecked == bSelect)
						continue;

					//Update Checked
					oInfo.Checked = bSelect;
				}
			}
			catch { throw; }
		}
    }
}
