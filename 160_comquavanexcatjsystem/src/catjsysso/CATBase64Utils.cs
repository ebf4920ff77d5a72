namespace com.quavanex.catjsystem.catjsysso
{
	/// <summary>Base64 of Java byte arrays.</summary>
	public sealed class CATBase64Utils
	{
		public static string encode(sbyte[] iData)
		{
			// The cast through Array views the same bytes as unsigned; no value is converted.
			return System.Convert.ToBase64String((byte[])(System.Array)iData);
		}

		public static sbyte[] decode(string iData)
		{
			return (sbyte[])(System.Array)System.Convert.FromBase64String(iData);
		}
	}
}
