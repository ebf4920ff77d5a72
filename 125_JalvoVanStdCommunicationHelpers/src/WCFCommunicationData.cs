/*
 * Holds a URL and a binding-type string set in the constructor; BindingType is reachable only
 * through the concrete type, not through ICommunicationData.
 */
namespace JalvoVan.Std.Communication.Helpers

{
	class WCFCommunicationData : ICommunicationData
	{
		private string url;
		private string bindingType;

		public WCFCommunicationData(string url, string bindingType)
		{
			this.url = url;
			this.bindingType = bindingType;
		}

		#region ICommunicationData Members

		public string Url
		{
			get { return url; }
		}

		public string BindingType
		{
			get { return bindingType; }
		}

		#endregion
	}
}
