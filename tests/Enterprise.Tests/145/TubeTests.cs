/*
 * Checks the tube factories, which take a parameter table and move data through the object stored
 * under "Transmitter". LoopTransmitter fills that role: Transmit returns the question reversed,
 * and both streams are the same Buffer, so whatever the query stream writes the answer stream
 * reads back in order. Buffer gathers written bytes in a list and hands them out from the front.
 * Its typed reads wrap it in a Reader whose base class builds ints, doubles and strings from the
 * raw byte reads.
 */
using System.Collections.Generic;
using com.quavanex.v5jsystem.sidltube;
using Xunit;

namespace Enterprise.Tests.Part145
{
    /// <summary>The V5 side of a stream tube: what the query stream writes is the answer read back.</summary>
    public class LoopTransmitter : CATIComSidlTube, CATIComSidlStreamTube
    {
        /// <summary>
        /// One buffer serves as both streams, and that is why the answer stream returns what the
        /// query stream wrote.
        /// </summary>
        private Buffer _buffer = new Buffer();
        /// <summary>
        /// Clones before reversing, so the caller's array is left as it was; {1,2,3} comes back as
        /// {3,2,1}.
        /// </summary>
        public sbyte[] Transmit(sbyte[] question) { sbyte[] a = (sbyte[])question.Clone(); System.Array.Reverse(a); return a; }
        public CATIComSidlOutputStream GetQueryStream() { return _buffer; }
        public CATIComSidlInputStream GetAnswerStream() { return _buffer; }

        private class Buffer : CATComSidlOutputStream, CATIComSidlInputStream
        {
            private List<sbyte> _bytes = new List<sbyte>();
            public override void BeginStream() { }
            public override void EndStream() { }
            public override void WriteBinary(sbyte[] iBin) { _bytes.AddRange(iBin); }
            public override void WriteBinary(sbyte[] iBin, int iStart, int iLen) { for (int i = 0; i < iLen; i++) _bytes.Add(iBin[iStart + i]); }
            public int GetAvailableBytes() { return _bytes.Count; }
            /// <summary>
            /// Removes what it copies, so each read continues where the last one stopped.
            /// </summary>
            public void ReadBinary(sbyte[] buffer, int size) { _bytes.CopyTo(0, buffer, 0, size); _bytes.RemoveRange(0, size); }
            /// <summary>
            /// A new Reader is made for each typed read; it holds no position of its own, because
            /// the position lives only in the buffer's list.
            /// </summary>
            private Reader Read { get { return new Reader(this); } }
            public double ReadDouble() { return Read.ReadDouble(); }
            public int ReadInt() { return Read.ReadInt(); }
            public string ReadString() { return Read.ReadString(); }
        }

        /// <summary>
        /// Adapts the buffer to the input-stream base class, which supplies the typed reads on top
        /// of these two overrides.
        /// </summary>
        private class Reader : CATComSidlInputStream
        {
            private Buffer _b;
            public Reader(Buffer b) { _b = b; }
            public override void BeginStream() { }
            public override void EndStream() { }
            public override int GetAvailableBytes() { return _b.GetAvailableBytes(); }
            public override void ReadBinary(sbyte[] buffer, int size) { _b.ReadBinary(buffer, size); }
        }
    }

    public class TubeTests
    {
        [Fact]
        public void TubesTransmitThroughTheTransmitterOfTheirParameters()
        {
            java.util.Hashtable parameters = new java.util.Hashtable();
            parameters.put("Transmitter", new LoopTransmitter());
            Assert.Equal(new sbyte[] { 3, 2, 1 }, CATComSidlTube.CATComSidlCreateTube(parameters).Transmit(new sbyte[] { 1, 2, 3 }));

            CATIComSidlStreamTube tube = CATComSidlStreamTube.CATComSidlCreateStreamTube(parameters);
            CATIComSidlOutputStream query = tube.GetQueryStream();
            // Edge values: a negative int, negative zero, a non-ASCII character and a null string.
            query.WriteInt(-2);
            query.WriteDouble(-0.0);
            query.WriteString("é");
            query.WriteString(null);
            CATIComSidlInputStream answer = tube.GetAnswerStream();
            Assert.Equal(-2, answer.ReadInt());
            // Negative zero equals 0.0 as a double, so the bits are compared instead;
            // long.MinValue is the sign bit alone, which shows that the sign came through.
            Assert.Equal(long.MinValue, System.BitConverter.DoubleToInt64Bits(answer.ReadDouble()));
            Assert.Equal("é", answer.ReadString());
            // A null string written comes back as null, not as an empty string.
            Assert.Null(answer.ReadString());
        }

        [Fact]
        public void TubeWithoutTransmitterCannotTransmitAndShortInputFails()
        {
            // With no transmitter in the table, creating and using the tube throws a tube
            // exception whose message id is CANTCREATETUBE.
            CATComSidlTubeException e = Assert.Throws<CATComSidlTubeException>(() => CATComSidlTube.CATComSidlCreateTube(new java.util.Hashtable()).Transmit(new sbyte[] { 1 }));
            Assert.Equal("CANTCREATETUBE", e.getMsgId());

            java.util.Hashtable parameters = new java.util.Hashtable();
            parameters.put("Transmitter", new LoopTransmitter());
            CATIComSidlStreamTube tube = CATComSidlStreamTube.CATComSidlCreateStreamTube(parameters);
            // Two bytes are fewer than an int needs, so reading one from the answer throws.
            tube.GetQueryStream().WriteBinary(new sbyte[] { 0, 0 });
            Assert.Throws<CATComSidlTubeException>(() => tube.GetAnswerStream().ReadInt());
        }
    }
}
