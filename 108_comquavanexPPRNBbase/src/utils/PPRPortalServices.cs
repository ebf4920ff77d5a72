using System;
using com.quavanex.catjsystem;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils
{
	/// <summary> Handle the property CurrentPortal
	/// Must be used instead of the deprecated naviconstants.CATNaviConstants
	/// </summary>
	public class PPRPortalServices
	{
		// portal properties
		private const System.String portalPty = "CurrentPortal";
		
		/// <summary> Method setCurrentPortal
		/// </summary>
		/// <param name="iSession">
		/// </param>
		/// <param name="currentPortal">
		/// </param>
		public static void  setCurrentPortal(CATSession iSession, System.String currentPortal)
		{
			// Stored under a fixed session key, so each session has a single current portal and a
			// new call replaces the old value.
			iSession.setProperty(portalPty, currentPortal);
		}
		
		/// <summary> Method getCurrentPortal
		/// </summary>
		/// <param name="iSession">
		/// </param>
		public static System.String getCurrentPortal(CATSession iSession)
		{
			// Returns null if no portal was set; a non-string stored under the same key makes the
			// cast fail.
			return (System.String) iSession.getProperty(portalPty);
		}
	}
}
