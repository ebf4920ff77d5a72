/*
 * Drives the SmLinkD command in-process against a private temp folder that holds a target folder
 * with one file and an unused link path. Each test builds SmLinkD from command-line style
 * arguments, runs DoAction and reads back what it printed.
 */
using System;
using System.IO;
using JalvoVan.Std.SmLinkD;
using Xunit;

namespace Enterprise.Tests.Part136
{
    public class SmLinkDTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "smlinkd-" + Guid.NewGuid().ToString("N"));
        private readonly string source, target;

        public SmLinkDTests()
        {
            source = Path.Combine(dir, "link");
            target = Path.Combine(dir, "target");
            Directory.CreateDirectory(target);
            File.WriteAllText(Path.Combine(target, "a.txt"), "a");
        }

        public void Dispose()
        {
            if (JunctionPoint.Exists(source)) JunctionPoint.Delete(source);
            Directory.Delete(dir, true);
        }

        private static string Run(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console.Out is swapped for a StringWriter and put back in finally. This captures the
            // output even when DoAction throws and returns later writes to the real console.
            Console.SetOut(output);
            try { new SmLinkD(args).DoAction(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        [Fact]
        public void CreatesChecksAndDeletesAJunctionPoint()
        {
            Run(source, target);
            // The target's file is reachable through the link path once the junction exists.
            Assert.True(File.Exists(Path.Combine(source, "a.txt")));
            Assert.Contains("Junction Point Exists!", Run(source, "/exists"));

            Run(source, "/delete");
            Assert.False(Directory.Exists(source));
            // Deleting the link leaves the target folder and its file in place.
            Assert.True(File.Exists(Path.Combine(target, "a.txt")));
            Assert.Contains("Junction Point Not Exists!", Run(source, "/exists"));
        }

        [Fact]
        public void OverwriteFalseKeepsAnExistingSource()
        {
            // A plain folder already at the link path is kept with /overwrite=false and replaced
            // by a junction with /overwrite=true.
            Directory.CreateDirectory(source);
            Assert.Contains("overwrite parameter is false", Run(source, target, "/overwrite=false"));
            Assert.False(JunctionPoint.Exists(source));

            Run(source, target, "/overwrite=true");
            Assert.True(JunctionPoint.Exists(source));
        }

        [Fact]
        public void HelpAndBadArgumentLists()
        {
            Assert.Contains("USAGE:", Run("/?"));
            // Four arguments and no arguments are both rejected in the constructor, before
            // DoAction runs.
            Assert.Contains("Only 1, 2 or 3 arguments", Assert.Throws<Exception>(() => new SmLinkD(new[] { "C:\\My", "Source", "C:\\Target", "/overwrite=true" })).Message);
            Assert.Throws<Exception>(() => new SmLinkD(new string[0]));
        }
    }
}
