/*
 * Saves and reloads the BOM tree view's added, modified and replaced item colors and its node
 * expand level through an IPersistencyStore. Each value lives under the tree view prefix, a colon
 * and the option's key, so Store and Restore must build identical keys. Colors are written as a
 * "name,A.R.G.B" string and parsed back, and unreadable values become Color.Empty.
 */
using System;
using System.Drawing;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;

namespace JalvoVan.Std.Bom.Editor.UI.Logic {

	public class GeneralOptionsStorage : IGeneralOptionsStorage {
		private const char KeySeparator = ':';
		private const char ColorValueSeparator = ',';
		private readonly IPersistencyStore persistencyStore;

		public GeneralOptionsStorage(IPersistencyStore persistencyStore) {
			this.persistencyStore = persistencyStore;
		}

		public void Store(IGeneralOptions generalOptions) {
			persistencyStore.Store(string.Format("{0}{1}{2}", PersistencyConstants.BOMTreeViewKeyPrefix,
			KeySeparator, PersistencyConstants.AddedItemColorKey), CreateValueFromColor(generalOptions.AddedItemColor));
			persistencyStore.Store(string.Format("{0}{1}{2}", PersistencyConstants.BOMTreeViewKeyPrefix,
			KeySeparator, PersistencyConstants.ModifiedItemColorKey), CreateValueFromColor(generalOptions.ModifiedItemColor));
			persistencyStore.Store(string.Format("{0}{1}{2}", PersistencyConstants.BOMTreeViewKeyPrefix,
			KeySeparator, PersistencyConstants.ReplacedItemColorKey), CreateValueFromColor(generalOptions.ReplacedItemColor));
			persistencyStore.Store(string.Format("{0}{1}{2}", PersistencyConstants.BOMTreeViewKeyPrefix,
			KeySeparator, PersistencyConstants.ExpandLevelKey), generalOptions.NodeExpandLevel.Value);
		}

		/// <summary>
		/// A color key that comes back null leaves the matching property as it was, so values
		/// already on generalOptions survive. The expand level has no such check and is always
		/// replaced by an ExpandLevel built from whatever came back, null included.
		/// </summary>
		public void Restore(IGeneralOptions generalOptions) {
			object generalOptionsObject = persistencyStore.Restore(string.Format("{0}{1}{2}",
			PersistencyConstants.BOMTreeViewKeyPrefix, KeySeparator, PersistencyConstants.AddedItemColorKey));
			if (generalOptionsObject != null) {
				generalOptions.AddedItemColor = CreateColorFromValue(generalOptionsObject);
			}
			generalOptionsObject = persistencyStore.Restore(string.Format("{0}{1}{2}",
			PersistencyConstants.BOMTreeViewKeyPrefix, KeySeparator, PersistencyConstants.ModifiedItemColorKey));
			if (generalOptionsObject != null) {
				generalOptions.ModifiedItemColor = CreateColorFromValue(generalOptionsObject);
			}
			generalOptionsObject = persistencyStore.Restore(string.Format("{0}{1}{2}",
			PersistencyConstants.BOMTreeViewKeyPrefix, KeySeparator, PersistencyConstants.ReplacedItemColorKey));
			if (generalOptionsObject != null) {
				generalOptions.ReplacedItemColor = CreateColorFromValue(generalOptionsObject);
			}
			generalOptionsObject = persistencyStore.Restore(string.Format("{0}{1}{2}",
			PersistencyConstants.BOMTreeViewKeyPrefix, KeySeparator, PersistencyConstants.ExpandLevelKey));
			generalOptions.NodeExpandLevel = new ExpandLevel(generalOptionsObject);
		}

		private static string CreateValueFromColor(Color color) {
			string colorARgb = string.Format("{0}.{1}.{2}.{3}", color.A, color.R, color.G, color.B);
			return string.Format("{0}{1}{2}", color.Name, ColorValueSeparator, colorARgb);
		}

		private static Color CreateColorFromValue(object value) {
			Color returnColor;
			try {
				string colorValueString = value.ToString();
				string[] colorValueStringSplit = colorValueString.Split(ColorValueSeparator);
				string colorName = colorValueStringSplit[0];
				returnColor = Color.FromName(colorName);
				// A known name such as "Red" is used as is. An unknown name like "ff102030" falls
				// back to the dotted part, here giving A=255, R=16, G=32, B=48.
				if (!returnColor.IsKnownColor && colorValueStringSplit.Length > 1) {
					string[] colorARgb = colorValueStringSplit[1].Split('.');
					returnColor = Color.FromArgb(Convert.ToInt32(colorARgb[0]), Convert.ToInt32(colorARgb[1]), Convert.ToInt32(colorARgb[2]), Convert.ToInt32(colorARgb[3]));
				}
			} catch (Exception) {
				returnColor = Color.Empty;
			}
			return returnColor;
		}
	}
}
