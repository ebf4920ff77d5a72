/*
 * Token kinds and lexical states for the Javadoc lexer. tokenImage is indexed by kind, so entry 8
 * is "@param". Kinds 1 to 3 are whitespace with no named constant, and OTHER_TAG shows as a bare
 * "@".
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	[JavaInterface]
	public interface JavadocParserConstants
	{
		const int EOF = 0;

		const int EOL = 4;

		const int STAR = 5;

		const int DOCSTART = 6;

		const int DOCEND = 7;

		const int PARAM_TAG = 8;

		const int REPLICA_TAG = 9;

		const int RETURN_TAG = 10;

		const int THROWS_TAG = 11;

		const int CAA_TAG = 12;

		const int GUID_TAG = 13;

		const int OTHER_TAG = 14;

		const int WORD = 15;

		const int HEXDIGIT = 16;

		const int HEXWORD = 17;

		const int GUID = 18;

		const int DEFAULT = 0;

		const int GUIDSTATE = 1;

		static readonly string[] tokenImage = 
		{
			"<EOF>", 
			"\" \"", 
			"\"\\t\"", 
			"\"\\n\"", 
			"\"\\r\"", 
			"\"*\"", 
			"\"/**\"", 
			"\"*/\"", 
			"\"@param\"",
			"\"@replica\"", 
			"\"@return\"", 
			"\"@throws\"", 
			"\"@CAA\"", 
			"\"@GUID\"", 
			"\"@\"",
			"<WORD>", 
			"<HEXDIGIT>", 
			"<HEXWORD>", 
			"<GUID>"
		};
	}

}
