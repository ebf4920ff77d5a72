namespace JalvoVan.Std.Gateway.Service.Interfaces
{
	/// <summary>
	/// Remoting contract of the gateway's Receiver object: inbound updates (gateway XML) sent by
	/// remote clients (the BizTalk send adapter).
	/// </summary>
	public interface IReceiver
	{
		void SubmitUpdate(string updateXml, string source);
	}
}
