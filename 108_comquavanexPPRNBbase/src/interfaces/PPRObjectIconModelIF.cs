namespace com.quavanex.PPRNBbase.interfaces
{
	using System;
	using uid;

	/// <summary>
	/// Model used to retrieve the name of an icon associated with an object.
	/// </summary>
	public interface PPRObjectIconModelIF
	{
		/// <summary>
		/// Accepted values for iSize in the methods below; any other value is outside this
		/// contract.
		/// </summary>
		public const int NORMAL_SIZE = 0;
		public const int SMALL_SIZE = 1;
		public const int FULL_SIZE = 2;

		/// <summary>
		/// iSize takes one of NORMAL_SIZE, SMALL_SIZE or FULL_SIZE, and the returned name may
		/// differ by size.
		/// </summary>
		public String getIconName(com.quavanex.catjsystem.CATSession iSession,
		                          PortalUID iPortalUID,
		// Might be another icon based on the size required
		// 0: normal, 1: small, 2: full
		int iSize);

		/// <summary>
		/// Same size rule as getIconName, but the name can also depend on the object's state.
		/// </summary>
		public String getObjectStateBasedIconName(com.quavanex.catjsystem.CATSession iSession,
		                          PortalUID iPortalUID,
		// Might be another icon based on the size required
		// 0: normal, 1: small, 2: full
		int iSize);

		/// <summary>
		/// Prefix applied to the icon names this model returns.
		/// </summary>
		public void setObjectIconPrefix(string iPrefix);
	}

}
