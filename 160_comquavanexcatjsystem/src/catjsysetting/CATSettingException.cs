namespace com.quavanex.catjsystem.catjsysetting
{
	/// <summary>A setting that cannot be read or converted.</summary>
	public class CATSettingException : java.lang.RuntimeException
	{
		public CATSettingException(string iMessage) : base(iMessage)
		{
		}
	}
}
