/*
 * Holds retrieval options as four independent boolean flags and one object type, each read and
 * written through its own property, with no validation and no link between the settings.
 */
namespace JalvoVan.Std.Foundation.Data.Integration
{
	/// <summary>
	/// Summary description for MappingFormatConverterFilter.
	/// </summary>
	public class MappingFormatConverterFilter
	{
		/// <summary>
		/// Every flag starts false, so a new filter asks for none of these extras until a caller
		/// sets it.
		/// </summary>
		private bool retrieveRevisionBlock = false;
		private bool retrieveIconState = false;
		private bool retrieveOperationAuthorization = false;
		private bool retrieveAllAttributes = false;
		/// <summary>
		/// Holds the default value of RetriveObject until RetrieveObjectType is assigned.
		/// </summary>
		private RetriveObject retrieveObjectType;
		public bool RetrieveRevisionBlock
		{
			get { return retrieveRevisionBlock; }
			set { retrieveRevisionBlock = value; }
		}
		public bool RetrieveIconState
		{
			get { return retrieveIconState; }
			set { retrieveIconState = value; }
		}
		public bool RetrieveOperationAuthorization
		{
			get { return retrieveOperationAuthorization; }
			set { retrieveOperationAuthorization = value; }
		}
		public bool RetrieveAllAttributes
		{
			get { return retrieveAllAttributes; }
			set { retrieveAllAttributes = value; }
		}
		public RetriveObject RetrieveObjectType
		{
			get { return retrieveObjectType; }
			set { retrieveObjectType = value; }
		}
	}
}
