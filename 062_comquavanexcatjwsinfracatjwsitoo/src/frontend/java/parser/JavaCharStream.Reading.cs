/*
 * Reads characters into a circular buffer with each one's line and column, and replaces a Unicode
 * escape (a backslash, one or more 'u', then four hex digits) with the character it names.
 * Characters backed up into inBuf are replayed from the buffer before any new input is read.
 */
namespace com.quavanex.catjwsinfra.catjwsitools.frontend.java.parser
{
	// The character stream's reading of one character (Unicode escapes \uXXXX replaced by their
	// character, lines and columns kept) and the growth of its buffer.
	public partial class JavaCharStream
	{
		public virtual void ExpandBuff(bool wrapAround)
		{
			char[] newbuffer = new char[bufsize + 2048];
			int[] newbufline = new int[bufsize + 2048];
			int[] newbufcolumn = new int[bufsize + 2048];
			// E.g. bufsize 4096, tokenBegin 4000 and a wrapped bufpos 50: 96 and then 50
			// characters are copied, so bufpos becomes 146 and tokenBegin 0 in a 6144-slot buffer.
			int head = bufsize - tokenBegin;
			System.Array.Copy(buffer, tokenBegin, newbuffer, 0, head);
			System.Array.Copy(bufline, tokenBegin, newbufline, 0, head);
			System.Array.Copy(bufcolumn, tokenBegin, newbufcolumn, 0, head);
			if (wrapAround)
			{
				System.Array.Copy(buffer, 0, newbuffer, head, bufpos);
				System.Array.Copy(bufline, 0, newbufline, head, bufpos);
				System.Array.Copy(bufcolumn, 0, newbufcolumn, head, bufpos);
				bufpos += head;
			}
			else
				bufpos -= tokenBegin;
			buffer = newbuffer;
			bufline = newbufline;
			bufcolumn = newbufcolumn;
			available = (bufsize += 2048);
			tokenBegin = 0;
		}

		public virtual char readChar()
		{
			if (inBuf > 0)
			{
				--inBuf;
				if (++bufpos == bufsize)
					bufpos = 0;
				return buffer[bufpos];
			}
			char c;
			if (++bufpos == available)
				AdjustBuffSize();
			if ((buffer[bufpos] = c = ReadByte()) != '\\')
			{
				UpdateLineColumn(c);
				return c;
			}
			UpdateLineColumn(c);
			int backSlashCnt = 1;
			while (true)
			{
				if (++bufpos == available)
					AdjustBuffSize();
				try
				{
					if ((buffer[bufpos] = c = ReadByte()) != '\\')
					{
						UpdateLineColumn(c);
						// An odd run of backslashes followed by 'u' starts an escape.
						if (c == 'u' && (backSlashCnt & 1) == 1)
						{
							// Steps back onto the last backslash's slot, which the decoded
							// character then overwrites.
							if (--bufpos < 0)
								bufpos = bufsize - 1;
							break;
						}
						// No escape here: the first backslash is returned, and the characters read
						// after it are read again from the buffer.
						backup(backSlashCnt);
						return '\\';
					}
				}
				catch (global::java.io.IOException)
				{
					if (backSlashCnt > 1)
						backup(backSlashCnt - 1);
					return '\\';
				}
				UpdateLineColumn(c);
				backSlashCnt++;
			}
			try
			{
				while ((c = ReadByte()) == 'u')
					++column;
				buffer[bufpos] = c = (char)(hexval(c) << 12 | hexval(ReadByte()) << 8 | hexval(ReadByte()) << 4 | hexval(ReadByte()));
				column += 4;
			}
			catch (global::java.io.IOException)
			{
				throw new global::java.lang.Error("Invalid escape character at line " + line + " column " + column + ".");
			}
			if (backSlashCnt == 1)
				return c;
			backup(backSlashCnt - 1);
			return '\\';
		}
	}
}
