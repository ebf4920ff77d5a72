/*
 * Builds the credentials of protocol "jalvovan" behind an interface, so callers get
 * IAuthenticationData without naming JalvoVanAuthenticationData. The values are stored as given,
 * unchecked.
 */
using JalvoVan.Std.SessionManagement.Authentication.Data;

namespace JalvoVan.Std.SessionManagement.Authentication.Modules
{
	public interface IAuthenticationHelper
	{
		IAuthenticationData CreateJalvoVanAuthenticationData(string dataBase, string userName, string password);
	}

	/// <summary>Builds the authentication data of the JalvoVan module (protocol "jalvovan").</summary>
	public class AuthenticationHelper : IAuthenticationHelper
	{
		public IAuthenticationData CreateJalvoVanAuthenticationData(string dataBase, string userName, string password)
		{
			return new JalvoVanAuthenticationData(dataBase, userName, password);
		}
	}
}
