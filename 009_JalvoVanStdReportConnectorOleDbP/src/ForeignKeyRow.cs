/*
 * Pairs a primary attribute with a foreign attribute, both set only in the constructor and read
 * through two properties.
 */
namespace JalvoVan.Std.ReportConnector.OleDbProvider
{
	public class ForeignKeyRow : IForeignKeyRow
	{
		private IProviderAttribute mPrimaryAttribuet;
		private IProviderAttribute mForeignAttribute;

		/// <summary>
		/// Arguments are stored as given, with no null checks.
		/// </summary>
		public ForeignKeyRow(IProviderAttribute pPrimaryAttribute, IProviderAttribute pForeignAttribute)
		{
			mPrimaryAttribuet = pPrimaryAttribute;
			mForeignAttribute = pForeignAttribute;
		}

		#region IForeignKeyRow Members

		public IProviderAttribute PrimaryAttribute
		{
			get { return mPrimaryAttribuet; }
		}

		public IProviderAttribute ForeignAttribute
		{
			get { return mForeignAttribute; }
		}

		#endregion
	}
}
