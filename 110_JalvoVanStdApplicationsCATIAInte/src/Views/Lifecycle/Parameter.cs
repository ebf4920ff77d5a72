/*
 * Query-string keys read by the lifecycle pages. ClassId "CID" and ObjectId "OID" differ from
 * OperationId "ap.OID"; keep them distinct when adding keys.
 */
namespace JalvoVan.Std.Applications.CATIAIntegration.Views.Lifecycle
{
	public class Parameter
	{
		public const string FileId = "ap.FID";
		public const string ComponentName = "ap.CN";
		public const string LifecycleOperationId = "ap.LCOID";
		public const string FileVersion = "FV";
		public const string OperationId = "ap.OID";
		public const string TicketId = "ap.TID";
		public const string ClassId = "CID";
		public const string ObjectId = "OID";
		public const string DoNotShowLifeCycleGui = "DNSLG";
		public const string StartIntegrationOperation = "SIO";
		public const string EndOperation = "EO";
	}
}
