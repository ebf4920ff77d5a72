using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra;

namespace Enterprise.Tests.Part004
{
    /// <summary>The Java service the descriptors of the test install describe (COM-usable: its Guid names it to the native side).</summary>
    [Guid("6d2f1c0a-5b1e-4c57-9d0e-2f7a3c9b1e44")]
    public interface ICalc
    {
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        int add(int a, int b);
        [JavaThrownExceptions("1;com/quavanex/catjwsinfra/CATServiceException;")]
        string echo(string s);
    }

    public class Calc : ICalc
    {
        public int add(int a, int b)
        {
            if (a < 0)
                throw new CATServiceException("negative operand");
            return a + b;
        }

        public string echo(string s) { return s; }
    }
}
