namespace com.quavanex.catjsystem.catjsyhttp
{
	/// <summary>Writes the body of an HTTP request.</summary>
	public interface ISerializable
	{
		void serialize(java.io.OutputStream stream);
	}

	/// <summary>Reads the body of an HTTP response.</summary>
	public interface IDeserializable
	{
		void deserialize(java.io.InputStream stream);
	}

	public class TransportException : java.lang.Exception
	{
		public TransportException(string iMessage) : base(iMessage)
		{
		}
	}
}
