/*
 * Defines the configuration namespace, element names and attribute names that describe external
 * applications and the type and name of their add-ons.
 */
#region System


#endregion

namespace JalvoVan.Std.Web.Internal.Constants
{
	public class External
	{
		public const string NamespaceUri = "jalvovan.std.externalApplication.config";
		public const string ExternalApplications = "externalApplications";
		public const string ExternalApplication = "externalApplication";

		public const string AddOnTypeName = "typeName";
		public const string AddOnName = "name";
	}
}
