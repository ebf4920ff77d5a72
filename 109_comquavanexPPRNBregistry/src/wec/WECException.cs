namespace com.quavanex.PPRNBregistry.wec
{
	/// <summary>A failure of a WEC repository, by code (10 upload, 20 load, 30 declare or query).</summary>
	public class WECException : java.lang.Exception
	{
		private int _code;

		public WECException(int iCode) : base("WEC error " + iCode)
		{
			_code = iCode;
		}

		public virtual int getCode()
		{
			return _code;
		}
	}
}
