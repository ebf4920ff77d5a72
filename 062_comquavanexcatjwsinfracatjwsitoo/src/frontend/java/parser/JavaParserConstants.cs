/*
 * Token kind numbers and lexical state numbers for the Java source lexer, plus tokenImage, which
 * gives the display text for each kind. A kind is an index into tokenImage, so the constants and
 * the array must stay aligned.
 */
using com.ms.vjsharp.cor;
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	[JavaInterface]
	public interface JavaParserConstants
	{
		/// <summary>
		/// EOF and DEFAULT are both 0 but belong to different number spaces: EOF is a token kind
		/// and DEFAULT is a lexical state. Kinds 1 to 8 and 12 have no named constant; they are
		/// whitespace and comment delimiters that appear only in tokenImage.
		/// </summary>
		const int EOF = 0;
		const int SINGLE_LINE_COMMENT = 9;
		const int FORMAL_COMMENT = 10;
		const int MULTI_LINE_COMMENT = 11;
		/// <summary>
		/// Reserved words run without gaps from 13 (ABSTRACT) to 62 (WHILE) in alphabetical order,
		/// so any kind in that range is a keyword and tokenImage holds its quoted spelling.
		/// _DEFAULT has a leading underscore because DEFAULT is already the name of a lexical state
		/// further down.
		/// </summary>
		const int ABSTRACT = 13;
		const int BOOLEAN = 14;
		const int BREAK = 15;
		const int BYTE = 16;
		const int CASE = 17;
		const int CATCH = 18;
		const int CHAR = 19;
		const int CLASS = 20;
		const int CONST = 21;
		const int CONTINUE = 22;
		const int _DEFAULT = 23;
		const int DO = 24;
		const int DOUBLE = 25;
		const int ELSE = 26;
		const int EXTENDS = 27;
		const int FALSE = 28;
		const int FINAL = 29;
		const int FINALLY = 30;
		const int FLOAT = 31;
		const int FOR = 32;
		const int GOTO = 33;
		const int IF = 34;
		const int IMPLEMENTS = 35;
		const int IMPORT = 36;
		const int INSTANCEOF = 37;
		const int INT = 38;
		const int INTERFACE = 39;
		const int LONG = 40;
		const int NATIVE = 41;
		const int NEW = 42;
		const int NULL = 43;
		const int PACKAGE = 44;
		const int PRIVATE = 45;
		const int PROTECTED = 46;
		const int PUBLIC = 47;
		const int RETURN = 48;
		const int SHORT = 49;
		const int STATIC = 50;
		const int SUPER = 51;
		const int SWITCH = 52;
		const int SYNCHRONIZED = 53;
		const int THIS = 54;
		const int THROW = 55;
		const int THROWS = 56;
		const int TRANSIENT = 57;
		const int TRUE = 58;
		const int TRY = 59;
		const int VOID = 60;
		const int VOLATILE = 61;
		const int WHILE = 62;
		/// <summary>
		/// Literal kinds run from 63 to 70; DECIMAL_LITERAL, HEX_LITERAL, OCTAL_LITERAL and
		/// EXPONENT have bracketed names in tokenImage rather than literal text.
		/// </summary>
		const int INTEGER_LITERAL = 63;
		const int DECIMAL_LITERAL = 64;
		const int HEX_LITERAL = 65;
		const int OCTAL_LITERAL = 66;
		const int FLOATING_POINT_LITERAL = 67;
		const int EXPONENT = 68;
		const int CHARACTER_LITERAL = 69;
		const int STRING_LITERAL = 70;
		const int IDENTIFIER = 71;
		/// <summary>
		/// LETTER and DIGIT have their own kinds and bracketed images, like the literal patterns
		/// above them.
		/// </summary>
		const int LETTER = 72;
		const int DIGIT = 73;
		/// <summary>
		/// Separators run from 74 to 82 and operators from 83 to 119, and each maps to a quoted
		/// symbol; for example kind 107, RSIGNEDSHIFT, has the image "&gt;&gt;".
		/// </summary>
		const int LPAREN = 74;
		const int RPAREN = 75;
		const int LBRACE = 76;
		const int RBRACE = 77;
		const int LBRACKET = 78;
		const int RBRACKET = 79;
		const int SEMICOLON = 80;
		const int COMMA = 81;
		const int DOT = 82;
		const int ASSIGN = 83;
		const int GT = 84;
		const int LT = 85;
		const int BANG = 86;
		const int TILDE = 87;
		const int HOOK = 88;
		const int COLON = 89;
		const int EQ = 90;
		const int LE = 91;
		const int GE = 92;
		const int NE = 93;
		const int SC_OR = 94;
		const int SC_AND = 95;
		const int INCR = 96;
		const int DECR = 97;
		const int PLUS = 98;
		const int MINUS = 99;
		const int STAR = 100;
		const int SLASH = 101;
		const int BIT_AND = 102;
		const int BIT_OR = 103;
		const int XOR = 104;
		const int REM = 105;
		const int LSHIFT = 106;
		const int RSIGNEDSHIFT = 107;
		const int RUNSIGNEDSHIFT = 108;
		const int PLUSASSIGN = 109;
		const int MINUSASSIGN = 110;
		const int STARASSIGN = 111;
		const int SLASHASSIGN = 112;
		const int ANDASSIGN = 113;
		const int ORASSIGN = 114;
		const int XORASSIGN = 115;
		const int REMASSIGN = 116;
		const int LSHIFTASSIGN = 117;
		const int RSIGNEDSHIFTASSIGN = 118;
		const int RUNSIGNEDSHIFTASSIGN = 119;
		
		/// <summary>
		/// Lexical states are numbered separately from token kinds; states 1 to 3 cover the inside
		/// of each of the three comment forms.
		/// </summary>
		const int DEFAULT = 0;
		const int IN_SINGLE_LINE_COMMENT = 1;
		const int IN_FORMAL_COMMENT = 2;
		const int IN_MULTI_LINE_COMMENT = 3;

		/// <summary>
		/// Indexed by token kind: entry 0 is "&lt;EOF&gt;", entries 1 to 5 are quoted whitespace
		/// characters, and the last entry, index 119, is "&gt;&gt;&gt;=" for RUNSIGNEDSHIFTASSIGN.
		/// Adding a kind means inserting its image at the matching index.
		/// </summary>
		static readonly string[] tokenImage = 
		{
			"<EOF>", 
			"\" \"", 
			"\"\\t\"", 
			"\"\\n\"", 
			"\"\\r\"", 
			"\"\\f\"", 
			"\"//\"", 
			"<token of kind 7>", 
			"\"*/\"", 
			"<SINGLE_LINE_COMMENT>", 
			"\"/**\"", 
			"\"*/\"", 
			"\"*/\"", 
			"\"abstract\"",
			"\"boolean\"", 
			"\"break\"", 
			"\"byte\"", 
			"\"case\"", 
			"\"catch\"", 
			"\"char\"",
			"\"class\"", 
			"\"const\"", 
			"\"continue\"", 
			"\"default\"", 
			"\"do\"", 
			"\"double\"",
			"\"else\"", 
			"\"extends\"", 
			"\"false\"", 
			"\"final\"", 
			"\"finally\"", 
			"\"float\"",
			"\"for\"", 
			"\"goto\"", 
			"\"if\"", 
			"\"implements\"", 
			"\"import\"", 
			"\"instanceof\"",
			"\"int\"", 
			"\"interface\"", 
			"\"long\"", 
			"\"native\"", 
			"\"new\"", 
			"\"null\"", 
			"\"package\"", 
			"\"private\"",
			"\"protected\"", 
			"\"public\"", 
			"\"return\"", 
			"\"short\"", 
			"\"static\"", 
			"\"super\"",
			"\"switch\"", 
			"\"synchronized\"", 
			"\"this\"", 
			"\"throw\"", 
			"\"throws\"", 
			"\"transient\"",
			"\"true\"", 
			"\"try\"", 
			"\"void\"", 
			"\"volatile\"", 
			"\"while\"", 
			"<INTEGER_LITERAL>",
			"<DECIMAL_LITERAL>", 
			"<HEX_LITERAL>", 
			"<OCTAL_LITERAL>", 
			"<FLOATING_POINT_LITERAL>",
			"<EXPONENT>", 
			"<CHARACTER_LITERAL>", 
			"<STRING_LITERAL>", 
			"<IDENTIFIER>", 
			"<LETTER>", 
			"<DIGIT>",
			"\"(\"", 
			"\")\"", 
			"\"{\"", 
			"\"}\"", 
			"\"[\"", 
			"\"]\"", 
			"\";\"", 
			"\",\"",
			"\".\"", 
			"\"=\"", 
			"\">\"", 
			"\"<\"", 
			"\"!\"", 
			"\"~\"", 
			"\"?\"", 
			"\":\"", 
			"\"==\"",
			"\"<=\"", 
			"\">=\"", 
			"\"!=\"", 
			"\"||\"", 
			"\"&&\"", 
			"\"++\"", 
			"\"--\"", 
			"\"+\"",
			"\"-\"", 
			"\"*\"", 
			"\"/\"", 
			"\"&\"", 
			"\"|\"", 
			"\"^\"", 
			"\"%\"", 
			"\"<<\"",
			"\">>\"", 
			"\">>>\"", 
			"\"+=\"", 
			"\"-=\"", 
			"\"*=\"", 
			"\"/=\"", 
			"\"&=\"", 
			"\"|=\"",
			"\"^=\"", 
			"\"%=\"", 
			"\"<<=\"", 
			"\">>=\"", 
			"\">>>=\""
		};
	}

}
