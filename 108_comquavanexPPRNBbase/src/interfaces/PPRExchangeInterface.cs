namespace com.quavanex.PPRNBbase.interfaces
{
	using System;

	/// <summary>
	/// Allows to manage queries between objects
	/// </summary>
	public interface PPRExchangeInterface
	{
		/// <summary>
		/// An identifier is set from three parts (source, environment, uid) but is read back as one
		/// String.
		/// </summary>
		public abstract void setObjectIdentifier(String source, String env, String uid);
		public abstract String getObjectIdentifier();
	}
}
