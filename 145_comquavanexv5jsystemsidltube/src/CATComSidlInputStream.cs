/*
 * Reads values from a byte stream whose transport is supplied by subclasses through
 * GetAvailableBytes and ReadBinary. ReadDouble rebuilds a double from the 64-bit pattern returned
 * by ReadLong. ReadString reads an int length prefix, then that many bytes, and decodes them as
 * UTF-8. A prefix of -1 gives null and 0 gives an empty string, which is the format
 * CATComSidlOutputStream.WriteString produces.
 */
using System;

namespace com.quavanex.v5jsystem.sidltube
{
	//---------------------------------------------------------------------
	using System;
	using System.IO;
	using System.Text;

	//---------------------------------------------------------------------
	public interface CATIComSidlInputStream
	{
	    void BeginStream();
        int GetAvailableBytes();
        double ReadDouble();
        int ReadInt();
        string ReadString();
	    void ReadBinary(sbyte[] buffer, int size);
	    void EndStream();
	}

    //---------------------------------------------------------------------
    public abstract partial class CATComSidlInputStream : CATIComSidlInputStream
    {
        public double ReadDouble()
        {
            long bits = ReadLong();
            return BitConverter.Int64BitsToDouble(bits);
        }

        public string ReadString()
        {
            string str = null;
            int length = ReadInt();
            // Any other negative prefix, or one larger than GetAvailableBytes, throws before a
            // buffer is allocated; for example, a prefix of 5 with only 3 bytes available throws.
            if (length == -1)
                return null;
            else if (length == 0)
                return "";
            else if (length < -1 || length > GetAvailableBytes())
            {
                throw new CATComSidlTubeException("CATComSidlTubeException", "ReadString");
            }
            else
            {
                sbyte[] bytes = new sbyte[length];
                ReadBinary(bytes, length);
                try
                {
                    // The cast through Array lets the sbyte buffer be passed to GetString, which
                    // expects byte[].
                    str = Encoding.GetEncoding("utf-8").GetString((byte[])(Array)bytes);
                }
                catch (IOException)
                {
                    throw new CATComSidlTubeException("CATComSidlTubeException", "ReadString");
                }
                return str;
            }
        }

        public abstract void BeginStream();
        public abstract void EndStream();
        public abstract int GetAvailableBytes();
        public abstract void ReadBinary(sbyte[] buffer, int size);  
    }

    //---------------------------------------------------------------------
}
