/*
 * Holds the Remoting object URL, set once in the constructor and then only read.
 */
namespace JalvoVan.Std.Communication.Helpers

{
	class RemotingCommunicationData : ICommunicationData
	{
		private string url;

		public RemotingCommunicationData(string url)
		{
			this.url = url;
		}

		#region ICommunicationData Members

		public string Url
		{
			get
			{
				return url;
			}
		}

		#endregion
	}
}
