/*
 * Checks whether a session's license manager authorizes a product, or any one of several products.
 * If no session is passed, it uses the current session instead. Both methods return true when a
 * named product or the fixed "InternalDS.prd" product is authorized. They return false when no
 * session, license manager, context or product name is available.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	public class ProductLicenseUtils
	{
		/// <summary> checkProductLicense
		/// </summary>
		/// <param name="iProductName">The product name
		/// </param>
		/// <param name="iSession">The CATJSystem.CATSession
		/// </param>
		public static bool checkProductLicense(System.String iProductName, com.quavanex.catjsystem.CATSession iSession)
		{
			// If both the given session and the current session are null, the check fails before
			// the license server is called.
			if (iSession == null)
				iSession = com.quavanex.catjsystem.CATSession.getCurrentSession();
			if (iSession == null)
				return false;

            com.quavanex.catjsystem.catjsylm.CATLM lm = com.quavanex.catjsystem.CATLicenseServer.getLM(iSession);
            com.quavanex.catjsystem.catjsylm.CATLMContext lmc = com.quavanex.catjsystem.CATLicenseServer.getContext(iSession);
			
			// A missing manager, context or name also skips the InternalDS.prd check.
			if ((lm != null) && (lmc != null) && (iProductName != null))
			{
				if (lm.isProductAuthorized(lmc, iProductName) == true)
					return true;
				if (lm.isProductAuthorized(lmc, "InternalDS.prd") == true)
					return true;
			}
			return false;
		}
		
		/// <summary> checkProductLicenses
		/// </summary>
		/// <param name="iProductNames">The product names
		/// </param>
		/// <param name="iSession">The CATJSystem.CATSession
		/// </param>
		public static bool checkProductLicenses(System.String[] iProductNames, com.quavanex.catjsystem.CATSession iSession)
		{
			if (iSession == null)
				iSession = com.quavanex.catjsystem.CATSession.getCurrentSession();
			if (iSession == null)
				return false;

            com.quavanex.catjsystem.catjsylm.CATLM lm = com.quavanex.catjsystem.CATLicenseServer.getLM(iSession);
			com.quavanex.catjsystem.catjsylm.CATLMContext lmc = com.quavanex.catjsystem.CATLicenseServer.getContext(iSession);
			
			if ((lm != null) && (lmc != null) && (iProductNames != null))
			{
				// The loop returns at the first authorized name; an empty array goes straight to
				// the InternalDS.prd check.
				for (int i = 0; i < iProductNames.Length; i++)
				{
					if (lm.isProductAuthorized(lmc, iProductNames[i]) == true)
						return true;
				}
				if (lm.isProductAuthorized(lmc, "InternalDS.prd") == true)
					return true;
			}
			return false;
		}
	}
}
