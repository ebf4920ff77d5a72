/*
 * Static helpers that read and write the caption of menu items, toolbar buttons and controls, and
 * that normalise the NLS namespace list. Types are checked in the order MenuItem, ToolBarButton,
 * Control. Any other object is ignored on write and reads as an empty string. Only ToolBarButton
 * has a hint.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace JalvoVan.Std.UI
{
	#region Tools

	internal sealed class TranslationUtils
	{

		private TranslationUtils()
		{
		}

		internal static void ChangeText(object control, string translatedText)
		{
			if (control is MenuItem)
			{
				(control as MenuItem).Text = translatedText;
			}
			else if (control is ToolBarButton)
			{
				(control as ToolBarButton).Text = translatedText;
			}
			else if (control is Control)
			{
				(control as Control).Text = translatedText;
			}
		}

		internal static void ChangeHint(object control, string translatedText)
		{
			if (control is ToolBarButton)
			{
				(control as ToolBarButton).ToolTipText = translatedText;
			}
		}

		internal static string GetText(object control)
		{
			if (control is MenuItem)
			{
				return (control as MenuItem).Text;
			}
			else if (control is ToolBarButton)
			{
				return (control as ToolBarButton).Text;
			}
			else if (control is Control)
			{
				return (control as Control).Text;
			}

			return string.Empty;
		}


		internal static string GetHint(object control)
		{
			if (control is ToolBarButton)
			{
				// Returns the button's ToolTipText.
				return (control as ToolBarButton).ToolTipText;
			}
			return null;
		}

		internal static StringCollection CompensateNlsNamespaces(StringCollection nlsNamespaces)
		{
			// Counts entries equal to the standard namespace and blank entries together. The first
			// match stays and later matches are removed from the caller's collection. Example:
			// ["a", "", "jalvovan.std.NLS.Controls"] becomes ["a", ""].
			int countJalvovanStd = 0;
			for (int i = 0; i < nlsNamespaces.Count; i++)
			{
				string ns = nlsNamespaces[i];
				if (ns == "jalvovan.std.NLS.Controls" || ns.Trim().Length == 0)
				{
					countJalvovanStd++;
					if (countJalvovanStd > 1)
					{
						// JalvoVan.Std namespace was specified more than one time
						nlsNamespaces.RemoveAt(i);
						// Stepping back re-checks the entry that shifted into slot i after the
						// removal.
						i--;
					}
				}
			}
			// With no match, the standard namespace goes to index 0, so lookups try it first.
			if (countJalvovanStd == 0)
			{
				// JalvoVan.Std namespace was not specified in the list
				nlsNamespaces.Insert(0, "jalvovan.std.NLS.Controls");
			}
			return nlsNamespaces;
		}

	}

	#endregion Tools
}
