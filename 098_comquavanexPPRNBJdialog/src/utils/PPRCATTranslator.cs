/*
 * Translates between internal values and the strings shown to users, in both directions. Its four
 * constructors fill it from an NLS string array, an array of NLS strings, ready-made maps, or two
 * parallel arrays. When building from arrays, the first mapping for a duplicate key wins.
 * translate and internal2external use the NLS array when one is set, otherwise the
 * internal-to-external map. external2internal uses only the reverse map. Both directions return
 * the input unchanged when no mapping is found.
 */
using System;
namespace com.quavanex.PPRNBJdialog.utils
{
	using CATDialog = com.quavanex.catjdialog.CATDialog;
	using CATITranslator = com.quavanex.catjdialog.CATITranslator;
	using CATSession = com.quavanex.catjsystem.CATSession;
	using JExtProperties = com.quavanex.PPRNBbase.resource.JExtProperties;
	using PPRNLSStringArrayIF = com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF;
	using PPRNLSStringIF = com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF;
	using CloneNotSupportedException = java.lang.CloneNotSupportedException;
	using NegativeArraySizeException = java.lang.NegativeArraySizeException;
	using Object = java.lang.Object;
	using StringBuffer = java.lang.StringBuffer;
	using Hashtable = java.util.Hashtable;
	using Properties = java.util.Properties;
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/CATITranslator;")]
	public class PPRCATTranslator:CATITranslator
	{
        
		/// <summary>
		/// When set, translate asks it for names through the dialog's session and ignores
		/// _internal2External; the constructor that sets it leaves that map null.
		/// </summary>
		private com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF _nlsStringArray;
        
		private Hashtable _internal2External;
        
		private Hashtable _external2Internal;
        
		public PPRCATTranslator(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF list, bool iSupportExt2Int)
		{
			_nlsStringArray = null;
			_internal2External = null;
			_external2Internal = null;
			_nlsStringArray = list;
            
			if (list != null)
			{
				// The reverse map is built once, using the session passed at construction. Entries
				// with a null internal or external name are skipped, and a repeated external name
				// keeps its first internal value.
				if (iSupportExt2Int)
				{
					_external2Internal = new Hashtable();
					System.String internalName;
					System.String externalName;
					int count = list.getNameCount();
					for (int i = 0; i < count; i++)
					{
						internalName = list.getInternalName(i);
						externalName = list.getNLSName(iSession, i);
						if (internalName != null && externalName != null && !_external2Internal.containsKey(externalName))
							_external2Internal.put(externalName, internalName);
					}
				}
			}
		}
		public PPRCATTranslator(com.quavanex.catjsystem.CATSession iSession, com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF[] list, bool iSupportExt2Int)
		{
			_nlsStringArray = null;
			_internal2External = null;
			_external2Internal = null;
			_internal2External = new Hashtable();
			// Without reverse support, the map stays null, so external2internal always echoes its
			// input.
			_external2Internal = ! iSupportExt2Int?null:new Hashtable();
			if (list != null)
			{
				System.String internalName;
				System.String externalName;
				for (int i = 0; i < list.Length; i++)
				{
					if (list[i] != null)
					{
						internalName = list[i].getInternalName();
						externalName = list[i].getNLSName(iSession);
						if (internalName != null && externalName != null)
						{
							if (!_internal2External.containsKey(internalName))
								_internal2External.put(internalName, externalName);
							if (iSupportExt2Int && !_external2Internal.containsKey(externalName))
								_external2Internal.put(externalName, internalName);
						}
					}
				}
			}
		}
		public PPRCATTranslator(Hashtable iInternal2External, Hashtable iExternal2Internal)
		{
			_nlsStringArray = null;
			_internal2External = null;
			_external2Internal = null;
			// The given maps are used by reference and either may be null; a null map means that
			// lookup direction falls back to echoing the input.
			_internal2External = iInternal2External;
			_external2Internal = iExternal2Internal;
		}
		public PPRCATTranslator(System.String[] iInternalValues, System.String[] iExternalValues, bool iSupportExt2Int)
		{
			_nlsStringArray = null;
			_internal2External = null;
			_external2Internal = null;
			_internal2External = new Hashtable();
			_external2Internal = ! iSupportExt2Int?null:new Hashtable();
			// Both arrays must be non-null and of equal length, or both maps stay empty. For
			// example, {"A","B","A"} with {"x","y","z"} gives A→x and B→y, and the reverse map
			// x→A, y→B, z→A.
			if (iInternalValues != null && iExternalValues != null && iInternalValues.Length == iExternalValues.Length)
			{
				for (int i = 0; i < iInternalValues.Length; i++)
				{
					if (!_internal2External.containsKey(iInternalValues[i]))
						_internal2External.put(iInternalValues[i], iExternalValues[i]);
					if (iSupportExt2Int && !_external2Internal.containsKey(iExternalValues[i]))
						_external2Internal.put(iExternalValues[i], iInternalValues[i]);
				}
			}
		}
		public virtual System.String translate(com.quavanex.catjdialog.CATDialog iDialog, System.String iInternalValue)
		{
			System.String externalValue = null;
			if (iInternalValue != null)
			{
				// With an NLS array present, the map is never consulted. A null dialog or session
				// leaves the result null, so the input comes back.
				if (_nlsStringArray != null)
				{
					CATSession session = (iDialog != null)?iDialog.getSession():null;
					if (session != null)
						externalValue = _nlsStringArray.getNLSName(session, iInternalValue);
				}
				else if (_internal2External != null)
					externalValue = (System.String) _internal2External.get(iInternalValue);
				// An unknown internal value is shown as itself, and a null input returns null.
				if (externalValue == null)
					externalValue = iInternalValue;
			}
			return externalValue;
		}
		public virtual System.String internal2external(CATDialog iDialog, System.String iInternalValue)
		{
			return translate(iDialog, iInternalValue);
		}
		public virtual System.String external2internal(CATDialog iDialog, System.String iExternalValue)
		{
			System.String internalValue = (System.String)((_external2Internal != null)?_external2Internal.get(iExternalValue):null);
			if (internalValue == null)
				internalValue = iExternalValue;
			return internalValue;
		}
	}
}
