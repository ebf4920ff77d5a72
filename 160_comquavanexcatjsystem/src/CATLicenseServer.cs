using System;
using com.quavanex.catjsystem.catjsylm;

namespace com.quavanex.catjsystem
{
	/// <summary>
	/// Gives the licence manager and the session's licence context. The licence catalogue is the file
	/// named by the environment value CATICPath, else resources/licensing/CATLM.dat under the install
	/// path; the licences themselves come from the licence server through CATLM.
	/// </summary>
	public sealed class CATLicenseServer
	{
		public const string CONTEXT_PROPERTY = "CATLicenseServer.Context";

		public static CATLM getLM(CATSession iSession)
		{
			string icPath = iSession.getEnv().getValue("CATICPath", null);
			if (icPath == null)
			{
				java.io.File f = CATUtilities.searchFile(iSession.getEnv().getValue("CATInstallPath", null), "resources/licensing/CATLM.dat");
				icPath = f == null ? null : f.getPath();
			}
			CATLM lm = CATLM.Make(icPath);
			lm.initialize();
			return lm;
		}

		/// <summary>The licence context of the session, opened on first use and kept with it.</summary>
		public static CATLMContext getContext(CATSession iSession)
		{
			CATLMContext ctx = (CATLMContext)iSession.getVolatileProperty(CONTEXT_PROPERTY);
			if (ctx == null)
			{
				ctx = getLM(iSession).openContext();
				iSession.setVolatileProperty(CONTEXT_PROPERTY, ctx);
			}
			return ctx;
		}
	}
}
