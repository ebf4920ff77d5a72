/*
 * Runs a local ODT list through CATOdtMain.Main and checks the failure count and what the passing
 * ODT saw. PassingOdt records the Color variable from two lookups, plus the run mode, into a
 * static field, while FailingOdt throws.
 */
using System.IO;
using com.quavanex.catjsystem.catjsyodt;
using Xunit;

namespace Enterprise.Tests.Part076
{
    public class PassingOdt : CATIOdt
    {
        public static string seen;
        public void run(CATIOdtSupport iSupport)
        {
            seen = iSupport.getenv("Color") + " " + iSupport.getSession().getEnv().getValue("Color") + " " + iSupport.getMode();
            iSupport.printTrace("checked");
        }
    }

    public class FailingOdt : CATIOdt
    {
        public void run(CATIOdtSupport iSupport)
        {
            throw new java.lang.RuntimeException("expected failure");
        }
    }

    public class OdtTests
    {
        [Fact]
        public void LocalTestListRunsAndCountsFailures()
        {
            string dir = Path.Combine(Path.GetTempPath(), "odt-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "odt.env"), "Color=blue\n");
            File.WriteAllText(Path.Combine(dir, "list.txt"), "# list\nEnterprise.Tests.Part076.PassingOdt\nEnterprise.Tests.Part076.FailingOdt\n");
            // The list file names two classes after a '#' line, and a third, unknown name is
            // passed directly. The expected count of 2 is therefore FailingOdt plus the name that
            // cannot be run, and mode 1 is what this local run reports.
            int failed = CATOdtMain.Main(new string[] { "-DODTEnvFile=" + Path.Combine(dir, "odt.env"), "@" + Path.Combine(dir, "list.txt"), "No.Such.Odt" });
            Assert.Equal(2, failed);
            Assert.Equal("blue blue 1", PassingOdt.seen);
        }
    }
}
