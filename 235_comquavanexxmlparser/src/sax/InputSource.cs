namespace org.xml.sax
{
	/// <summary>The SAX input source the parser takes: a character stream.</summary>
	public class InputSource
	{
		private java.io.Reader _reader;

		public InputSource(java.io.Reader iReader)
		{
			_reader = iReader;
		}

		public virtual java.io.Reader getCharacterStream()
		{
			return _reader;
		}
	}
}
