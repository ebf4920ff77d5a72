/*
 * Query keys for the save views; CID and OID match the lifecycle class and object keys.
 */
namespace JalvoVan.Std.Applications.CATIAIntegration.Views.SaveProjectManager
{
	public class Parameter
	{
		public const string FileName = "ap.FN";
		public const string LeadingObjectClassId = "CID";
		public const string LeadingObjectObjectId = "OID";
		public const string AddToDesktop = "ATD";
        public const string IsLinkToProject = "ILTP";
	}
}
