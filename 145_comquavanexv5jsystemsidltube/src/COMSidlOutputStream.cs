/*
 * Writes values in the format CATComSidlInputStream reads. Doubles are written as their 64-bit
 * pattern through WriteLong. Strings are written as an int length followed by UTF-8 bytes, with -1
 * for null and 0 for empty. Subclasses supply the byte output through WriteBinary, along with
 * BeginStream and EndStream. CATComSidlStreamTube hands out query and answer streams by forwarding
 * to an inner CATIComSidlStreamTube created through its factory.
 */
using System;

namespace com.quavanex.v5jsystem.sidltube
{
	//---------------------------------------------------------------------
	using System;
	using System.IO;
	using System.Text;

	//---------------------------------------------------------------------
	public interface CATIComSidlOutputStream
	{
	  void BeginStream();
      void WriteDouble(double iNum);
      void WriteInt(int iNum);
      void WriteString(string iStr);
      void WriteBinary(sbyte[] iBin);
      void WriteBinary(sbyte[] iBin, int iStart, int iLen);
	  void EndStream() ;
	}

    //---------------------------------------------------------------------
    public abstract partial class CATComSidlOutputStream : CATIComSidlOutputStream
    {
        public void WriteDouble(double iValue)
        {
            // The raw bit pattern round-trips exactly through Int64BitsToDouble in ReadDouble.
            long bits = BitConverter.DoubleToInt64Bits(iValue);
            this.WriteLong(bits);
        }

        public void WriteString(String iString)
        {
            if (iString == null)
            {
                WriteInt(-1);
                return;
            }
            // The character count only detects the empty case. The prefix written is the UTF-8
            // byte count, which can be larger: "é" is one char but two bytes.
            int length = iString.Length;
            if (length == 0)
            {
                WriteInt(0);
                return;
            }
            sbyte[] bytes = null;
            try
            {
                bytes = GetUTF8Bytes(iString);
                length = bytes.Length;
            }
            catch (IOException)
            {
                throw new CATComSidlTubeException("CATComSidlTubeException", "WriteString");
            }
            // The length is written before the bytes because ReadString needs it to size its
            // buffer and check it against the available bytes.
            WriteInt(length);
            WriteBinary(bytes, 0, length);
        }

        private static sbyte[] GetUTF8Bytes(String input)
        {
            return (sbyte[])(Array) Encoding.GetEncoding("utf-8").GetBytes(input);
        }
        public abstract void BeginStream();
        public abstract void EndStream();
        public abstract void WriteBinary(sbyte[] iBin);
        public abstract void WriteBinary(sbyte[] iBin, int iStart, int iLen);
    }
    //---------------------------------------------------------------------
    public interface CATIComSidlStreamTube
    {
        CATIComSidlOutputStream GetQueryStream();
        CATIComSidlInputStream GetAnswerStream();
    }
    //---------------------------------------------------------------------

    //---------------------------------------------------------------------
    public partial class CATComSidlStreamTube : CATIComSidlStreamTube
    {
        public static CATIComSidlStreamTube CATComSidlCreateStreamTube (java.util.Hashtable iConnectionParameters )
        {
            return new CATComSidlStreamTube(iConnectionParameters);
        }

        public virtual CATIComSidlOutputStream GetQueryStream()
        {
            // Unlike CATComSidlTube.Transmit, there is no null check here, so a null inner tube
            // surfaces as a NullReferenceException.
            return _RealTransmitter.GetQueryStream();
        }

        public virtual CATIComSidlInputStream GetAnswerStream()
        {
            return _RealTransmitter.GetAnswerStream();
        }

        /// <summary>
        /// Inner stream tube that receives both the query-stream and answer-stream requests.
        /// </summary>
        CATIComSidlStreamTube _RealTransmitter;
    }

    //---------------------------------------------------------------------
}
