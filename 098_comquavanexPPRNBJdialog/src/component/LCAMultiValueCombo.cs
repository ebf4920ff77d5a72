/*
 * A text field that holds a list of values as one text, one value per line. setValues joins the
 * non-blank entries with CRLF. getValues splits the stored text back into an array. The field
 * reports itself enabled only when the base class is enabled and a set of allowed values has been
 * given, so setAllowedValues decides whether it can be used.
 */
using com.quavanex.catjdialog;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using System;

namespace com.quavanex.PPRNBJdialog.component
{
	
	public class LCAMultiValueCombo:CATTextField
	{
		[JavaFlags(4)]
		public System.String[] _allowed;
		
		public LCAMultiValueCombo(CATDialog iDialog, System.String iName):base(iDialog, iName)
		{
			_allowed = null;
			// Starts with a height of 4.
			setHeight(4);
		}
		
		public virtual void  setValues(System.String[] iValues)
		{
			// A null array leaves the current text unchanged. An array whose entries are all null
			// or blank sets the text to empty.
			if (iValues != null)
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				for (int i = 0; i < iValues.Length; i++)
				{
					System.String element = iValues[i];
					if (element != null && StringImpl.length(StringImpl.trim(element)) > 0)
					{
						// The separator depends on the index, not on whether anything was appended
						// yet, so {"", "a"} gives "\r\na". getValues still returns only "a",
						// because empty tokens are skipped.
						if (i > 0)
							buffer.Append ("\r\n");
						buffer.Append(iValues[i]);
					}
				}
				setText(buffer.ToString());
			}
		}
		
		public virtual System.String[] getValues()
		{
			System.String[] result = null;
			System.String s = getText();
			// Null or whitespace-only text gives null, not an empty array.
			if (s == null || StringImpl.length(StringImpl.trim(s)) == 0)
				return null;
			// Both CR and LF count as single delimiters, so "a\r\nb" gives {"a","b"} with no empty
			// entries. Lines made only of spaces are kept as they are.
			StringTokenizer st = new StringTokenizer(s, "\r\n");
			Vector lValues = new Vector();
			while (st.hasMoreTokens ())
				lValues.addElement (st.nextToken ());
			result = new System.String[lValues.size()];
			lValues.copyInto (result);
			return result;
		}
		
		public virtual System.String[] getAllowedValues()
		{
			return _allowed;
		}
		
		public virtual void  setAllowedValues(System.String[] iAllowedValues)
		{
			_allowed = iAllowedValues;
		}
		
		public override bool getEnable()
		{
			bool canAdd;
			// Any non-null array, even an empty one, counts as allowed values.
			if (base.getEnable() == true && _allowed != null)
				canAdd = true;
			else
				canAdd = false;
			
			return canAdd;
		}
		
		[JavaFlags(4)]
		public override System.String getExtensionClass(System.String iClass, System.String iExtension)
		{
			System.String lClass = StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, '.') + 1) + "_" + iExtension;
			return "com.quavanex.PPRNBJdialog.component." + iExtension + "." + lClass;
		}
	}
}
