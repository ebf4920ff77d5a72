using com.ms.vjsharp.cor;
using com.quavanex.catjwsinfra;

namespace Enterprise.Tests.Part004
{
    /// <summary>The Java service the descriptors of the test install describe.</summary>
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
