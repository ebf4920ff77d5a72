/*
 * Frames a message into hexadecimal length-prefixed chunks and reads that framing back. The writer
 * sends each non-empty write as one chunk and a "0" line at the end. The reader keeps the bytes
 * left in the current chunk between calls and stops at the zero-length header.
 */
namespace com.quavanex.catjsystem
{
    /// <summary>
    /// Writes a message of unknown length on a connection kept open: each chunk is its length in
    /// hexadecimal on a line, then its bytes; endOfStream writes the empty chunk "0\n".
    /// </summary>
    public class CATChunkedOutputStream : java.io.OutputStream
    {
        private java.io.OutputStream _out;

        public CATChunkedOutputStream(java.io.OutputStream iOut)
        {
            _out = iOut;
        }

        public override void write(int b)
        {
            write(new sbyte[] { (sbyte)b }, 0, 1);
        }

        public override void write(sbyte[] b, int off, int len)
        {
            // An empty write is skipped because its "0" header would end the message early; a
            // 26-byte write gets the header "1a\n".
            if (len == 0)
                return;
            _out.write((sbyte[])(System.Array)System.Text.Encoding.ASCII.GetBytes(len.ToString("x") + "\n"));
            _out.write(b, off, len);
        }

        public virtual void endOfStream()
        {
            _out.write((sbyte[])(System.Array)System.Text.Encoding.ASCII.GetBytes("0\n"));
            _out.flush();
        }
    }

    /// <summary>Reads one chunked message (see CATChunkedOutputStream); -1 after its empty chunk.</summary>
    public class CATChunkedInputStream : java.io.InputStream
    {
        private java.io.InputStream _in;
        private int _left;
        private bool _end;

        public CATChunkedInputStream(java.io.InputStream iIn)
        {
            _in = iIn;
        }

        public override int read()
        {
            sbyte[] b = new sbyte[1];
            // Masking turns a signed byte such as -1 into 255, so -1 means only the end of the
            // message.
            return read(b, 0, 1) <= 0 ? -1 : b[0] & 0xff;
        }

        public override int read(sbyte[] b, int off, int len)
        {
            if (_end)
                return -1;
            if (_left == 0)
            {
                System.Text.StringBuilder line = new System.Text.StringBuilder();
                int ch;
                while ((ch = _in.read()) != -1 && ch != '\n')
                    line.Append((char)ch);
                // Trim drops a trailing carriage return or spaces, so "1a\r" still parses as 26.
                _left = System.Convert.ToInt32(line.ToString().Trim(), 16);
                if (_left == 0)
                {
                    _end = true;
                    return -1;
                }
            }
            // Capping at _left keeps the next header out of the data; a short read leaves _left
            // above zero, and the next call continues the same chunk.
            int count = _in.read(b, off, System.Math.Min(len, _left));
            if (count > 0)
                _left -= count;
            return count;
        }
    }
}
