/*
 * Presents a filtered view of another attribute definition list that hides every attribute whose
 * internal name also appears in a second list. The constructor works out once which positions of
 * the primary list are kept, in their original order. Every accessor then maps its index through
 * that array and forwards the call to the primary list.
 */
namespace com.quavanex.PPRNBbase.interfaces.implementation
{
	using java.util;
	using com.quavanex.PPRNBbase.interfaces;
	using com.ms.vjsharp.cor;
	
	/// <summary> Remplir un sous ensemble des attributs pour le filtrage dans la boite</summary>
	public class PPRAttrDefScreen:PPRAttributesDefinitionIF
	{
		
		/// <summary>
		/// Positions in _primaryAttrs of the kept attributes, in ascending order; index i of this
		/// view stands for _primaryAttrs index _primaryIndices[i].
		/// </summary>
		public int[] _primaryIndices;
		public PPRAttributesDefinitionIF _primaryAttrs;
		public PPRAttrDefScreen(PPRAttributesDefinitionIF iPrimaryAttrs, PPRAttributesDefinitionIF iRemoveAttrs):base()
		{
			
			_primaryIndices = null;
			_primaryAttrs = null;
			_primaryAttrs = iPrimaryAttrs;
			
			// Maps each internal name to its position; if two primary attributes share a name, the
			// later position overwrites the earlier one, so only the last of them can be kept.
			Hashtable primary = new Hashtable();
			int nb = iPrimaryAttrs.getAttributesCount();
			bool[] selectedPrimaryAttrs = new bool[iPrimaryAttrs.getAttributesCount()];
			for (int i = 0; i < nb; i++)
			{
				primary.put(iPrimaryAttrs.getAttributeInternalName(i), new java.lang.Integer(i));
				selectedPrimaryAttrs[i] = false;
			}
			
			// A null removal list removes nothing, and names not present in the primary list leave
			// the table unchanged.
			nb = (iRemoveAttrs != null) ? iRemoveAttrs.getAttributesCount() : 0;
			for (int i = 0; i < nb; i++)
			{
				primary.remove(iRemoveAttrs.getAttributeInternalName(i));
			}
			
			// Hashtable enumeration order is unspecified, so the flags array restores primary
			// order before the indices are collected.
			Enumeration enumeration = primary.elements();
			while (enumeration.hasMoreElements())
			{
				java.lang.Integer idx = (java.lang.Integer) enumeration.nextElement();
				selectedPrimaryAttrs[idx.intValue()] = true;
			}
			
			// Example: primary A, B, C with B removed gives flags true, false, true and indices
			// [0, 2], so view index 1 reads primary attribute 2.
			_primaryIndices = new int[primary.size()];
			int j = 0;
			for (int i = 0; i < selectedPrimaryAttrs.Length; i++)
			{
				if (selectedPrimaryAttrs[i])
				{
					_primaryIndices[j++] = i;
				}
			}
		}

		public virtual int getAttributesCount()
		{
			return _primaryIndices.Length;
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeName(int numAttribute)
		{
			// An index outside 0 to getAttributesCount() - 1 fails on the array lookup before the
			// primary list is reached.
			return _primaryAttrs.getAttributeName(_primaryIndices[numAttribute]);
		}
		
		public virtual System.String getAttributeInternalName(int numAttribute)
		{
			return _primaryAttrs.getAttributeInternalName(_primaryIndices[numAttribute]);
		}
		
		public virtual int getAttributeType(int numAttribute)
		{
			return _primaryAttrs.getAttributeType(_primaryIndices[numAttribute]);
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeOperators(int numAttribute)
		{
			return _primaryAttrs.getAttributeOperators(_primaryIndices[numAttribute]);
		}

		public virtual bool isAttributeValueTranslatable(int numAttribute)
		{
			return _primaryAttrs.isAttributeValueTranslatable(_primaryIndices[numAttribute]);
		}

		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeAuthorizedValues(int numAttribute)
		{
			return _primaryAttrs.getAttributeAuthorizedValues(_primaryIndices[numAttribute]);
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringArrayIF getAttributeHelpValues(int numAttribute)
		{
			return _primaryAttrs.getAttributeHelpValues(_primaryIndices[numAttribute]);
		}
		
		public virtual com.quavanex.PPRNBbase.interfaces.PPRNLSStringIF getAttributeDefaultOperator(int numAttribute)
		{
			return _primaryAttrs.getAttributeDefaultOperator(_primaryIndices[numAttribute]);
		}
	}
}
