namespace JalvoVan.Std.SessionManagement.Authentication.Data
{
	/// <summary>
	/// Credentials of protocol "jalvovan": a PLM user and password on a PLM database (its replica
	/// identifier or alias).
	/// </summary>
	public class JalvoVanAuthenticationData : IAuthenticationData
	{
		public const string Protocol = "jalvovan";

		private readonly string dataBase;
		private readonly string userName;
		private readonly string password;

		public JalvoVanAuthenticationData(string dataBase, string userName, string password)
		{
			this.dataBase = dataBase;
			this.userName = userName;
			this.password = password;
		}

		public string DataBase { get { return dataBase; } }
		public string UserName { get { return userName; } }
		public string Password { get { return password; } }
	}
}
