namespace com.quavanex.v5jsystem.sidltube
{
    // The halves of the tube classes that take the connection parameters: the transmitter that
    // reaches the V5 process is handed in under "Transmitter"; without one the tube reports
    // CANTCREATETUBE at its first use.
    public partial class CATComSidlTube
    {
        public CATComSidlTube(java.util.Hashtable iConnectionParameters)
        {
            _RealTransmitter = iConnectionParameters == null ? null : iConnectionParameters.get("Transmitter") as CATIComSidlTube;
        }
    }

    public partial class CATComSidlStreamTube
    {
        public CATComSidlStreamTube(java.util.Hashtable iConnectionParameters)
        {
            _RealTransmitter = iConnectionParameters == null ? null : iConnectionParameters.get("Transmitter") as CATIComSidlStreamTube;
        }
    }

    // Integers travel big-endian, as the V5 side's SIDL streams write them.
    public abstract partial class CATComSidlInputStream
    {
        public int ReadInt()
        {
            return (int)ReadBytes(4);
        }

        public long ReadLong()
        {
            return ReadBytes(8);
        }

        private long ReadBytes(int n)
        {
            if (n > GetAvailableBytes())
                throw new CATComSidlTubeException("CATComSidlTubeException", "ReadInt");
            sbyte[] b = new sbyte[n];
            ReadBinary(b, n);
            long v = 0;
            for (int i = 0; i < n; i++) v = (v << 8) | (byte)b[i];
            return v;
        }
    }

    public abstract partial class CATComSidlOutputStream
    {
        public void WriteInt(int iNum)
        {
            WriteBytes(iNum, 4);
        }

        public void WriteLong(long iNum)
        {
            WriteBytes(iNum, 8);
        }

        private void WriteBytes(long v, int n)
        {
            sbyte[] b = new sbyte[n];
            for (int i = n - 1; i >= 0; i--, v >>= 8) b[i] = (sbyte)v;
            WriteBinary(b, 0, n);
        }
    }
}
