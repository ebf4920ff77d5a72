namespace com.quavanex.catjdialog.catjdghtml
{
	public partial class CATHTMLSessionManager
	{
		/// <summary>The character code in hexadecimal, padded with zeros to iDigits.</summary>
		private static string getHex(char iChar, int iDigits)
		{
			return ((int)iChar).ToString("x").PadLeft(iDigits, '0');
		}
	}
}
