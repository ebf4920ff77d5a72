namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	/// <summary>
	/// Thrown by the Java source parser when the tokens do not match the grammar. currentToken is
	/// the last token consumed; the error is at the one after it.
	/// </summary>
	public class JavaParseException : global::java.lang.Exception
	{
		public bool specialConstructor;
		public JavaToken currentToken;
		public int[][] expectedTokenSequences;
		public string[] tokenImage;

		public JavaParseException(JavaToken currentTokenVal, int[][] expectedTokenSequencesVal, string[] tokenImageVal) : base("")
		{
			specialConstructor = true;
			currentToken = currentTokenVal;
			expectedTokenSequences = expectedTokenSequencesVal;
			tokenImage = tokenImageVal;
		}

		public JavaParseException() : base()
		{
		}

		public override string getMessage()
		{
			if (!specialConstructor)
				return base.getMessage();
			JavaToken tok = currentToken.next;
			string retval = "Encountered \"" + (tok.kind == 0 ? tokenImage[0] : JavaTokenMgrError.addEscapes(tok.image)) + "\" at line " + tok.beginLine + ", column " + tok.beginColumn + ".";
			if (expectedTokenSequences.Length == 0)
				return retval;
			retval += (expectedTokenSequences.Length == 1 ? " Was expecting:" : " Was expecting one of:");
			for (int i = 0; i < expectedTokenSequences.Length; i++)
			{
				retval += (i == 0 ? " " : ", ");
				for (int j = 0; j < expectedTokenSequences[i].Length; j++)
					retval += (j == 0 ? "" : " ") + tokenImage[expectedTokenSequences[i][j]];
			}
			return retval;
		}
	}
}
