namespace com.quavanex.catjwsinfra.catjwsitools.frontend.javadoc.parser
{
	using Token = com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser.JavaToken;
	using StringBuffer = global::java.lang.StringBuffer;

	// The tag rule of the doc-comment grammar and the parser's error report.
	public partial class JavadocParser
	{
		static JavadocParser()
		{
			jj_la1_0();
		}

		/// <summary>
		/// One tag line and the lines that continue it: @param name text, @return text, @throws
		/// name text, @replica name type, @CAA2Level Ln, @GUID id, or any other @tag with its text.
		/// </summary>
		public void tag(CommentResult result)
		{
			jj_consume_token(4);
			while (((jj_ntkKind != -1) ? jj_ntkKind : jj_ntk()) == 5)
				jj_consume_token(5);
			jj_la1[4] = jj_gen;
			StringBuffer text = new StringBuffer();
			int kind = (jj_ntkKind != -1) ? jj_ntkKind : jj_ntk();
			switch (kind)
			{
			case 8:
			case 11:
			{
				jj_consume_token(kind);
				string name = jj_consume_token(15).image;
				line(text);
				moreLines(text);
				if (result == null)
					break;
				if (kind == 8)
					result.addParameterDescription(name, text.ToString());
				else
					result.addExceptionDescription(name, text.ToString());
				break;
			}
			case 9:
			{
				jj_consume_token(9);
				string name = jj_consume_token(15).image;
				string type = jj_consume_token(15).image;
				if (result != null)
					result.addReplica(name, com.quavanex.catjwsinfra.catjwsitools.frontend.MainUtils.typeNameToQName(type));
				break;
			}
			case 10:
				jj_consume_token(10);
				line(text);
				moreLines(text);
				if (result != null)
					result.addParameterDescription("return", text.ToString());
				break;
			case 12:
			{
				jj_consume_token(12);
				// "@CAA2Level L1": the level is the number after the L.
				string level = jj_consume_token(15).image;
				if (result != null)
					result.setCaaLevel(global::java.lang.Integer.parseInt(level.StartsWith("L") ? level.Substring(1) : level));
				break;
			}
			case 13:
			{
				jj_consume_token(13);
				string[] parts = jj_consume_token(18).image.Trim('{', '}').Split('-');
				int[] bytes = new int[8];
				string last = parts[3] + parts[4];
				for (int i = 0; i < 8; i++)
					bytes[i] = global::java.lang.Integer.parseInt(last.Substring(2 * i, 2), 16);
				if (result != null)
					result.setIid(new com.quavanex.catjwsinfra.catjwsitools.frontend.modelimpl.GUID(global::java.lang.Long.parseLong(parts[0], 16), global::java.lang.Integer.parseInt(parts[1], 16), global::java.lang.Integer.parseInt(parts[2], 16), bytes));
				break;
			}
			case 14:
			{
				text.append(jj_consume_token(14).image);
				line(text);
				moreLines(text);
				if (result != null)
					result.addOtherComment(text.ToString());
				break;
			}
			default:
				jj_la1[5] = jj_gen;
				jj_consume_token(-1);
				throw new ParseException();
			}
		}

		/// <summary>The error at the token after the current one, with the kinds expected there: the
		/// one a consume asked for, those of the choices passed at this generation, and the
		/// sequences the lookaheads tried there.</summary>
		public ParseException generateParseException()
		{
			jj_expentries.removeAllElements();
			bool[] la1tokens = new bool[19];
			if (jj_kind >= 0)
			{
				la1tokens[jj_kind] = true;
				jj_kind = -1;
			}
			for (int i = 0; i < 7; i++)
				if (jj_la1[i] == jj_gen)
					for (int j = 0; j < 32; j++)
						if ((jj_la1_values[i] & (1 << j)) != 0)
							la1tokens[j] = true;
			for (int i = 0; i < 19; i++)
				if (la1tokens[i])
					jj_expentries.addElement(new int[] { i });
			jj_endpos = 0;
			jj_rescan_token();
			jj_add_error_token(0, 0);
			int[][] exptokseq = new int[jj_expentries.size()][];
			for (int i = 0; i < exptokseq.Length; i++)
				exptokseq[i] = (int[]) jj_expentries.elementAt(i);
			return new ParseException(token, exptokseq, JavadocParserConstants.tokenImage);
		}
	}
}
