namespace com.quavanex.catjsystem
{
	/// <summary>An XML value (UTF-8 bytes) kept under a key, and saveRepo, the name installers use for save.</summary>
	public partial class CATSetting
	{
		public virtual void setXML(string iRepository, string iKey, sbyte[] iXML, int iOffset)
		{
			byte[] bytes = new byte[iXML.Length - iOffset];
			System.Buffer.BlockCopy(iXML, iOffset, bytes, 0, bytes.Length);
			setString(iRepository, iKey, System.Text.Encoding.UTF8.GetString(bytes));
		}

		public virtual void saveRepo(string iRepository)
		{
			save(iRepository);
		}
	}
}
