/*
 * Drives the static Logger through two configurable back ends. Each test writes a config file into
 * its own temporary folder and passes its path to Logger.Init. The ZenneMex path is checked end to
 * end through a file appender. The log4net path is checked through in-memory appenders whose
 * filters sort events by context and by source module. Dispose resets the logger with
 * Logger.Init(null) and then deletes the folder and everything in it.
 */
using System;
using System.IO;
using System.Linq;
using JalvoVan.Std.Foundation.Logger;
using log4net.Appender;
using Xunit;

namespace Enterprise.Tests.Part022
{
    public class LoggerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own GUID-named folder
        /// for config and log files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "jvlog-" + Guid.NewGuid().ToString("N"));

        public LoggerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Logger.Init(null);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes the XML to logger.config in the test folder, overwriting any earlier one, and
        /// returns its path for Logger.Init.
        /// </summary>
        private string Config(string text)
        {
            string file = Path.Combine(dir, "logger.config");
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void MessageReachesTheZenneMexFileAppenderForEnabledLevelsAndContexts()
        {
            string log = Path.Combine(dir, "out.log");
            // Debug is off, the other three levels are on, and only the Billing context is listed,
            // so a message must pass both the level check and the context check to reach out.log.
            Logger.Init(Config("<Logger type=\"JalvoVan.Std.Foundation.Logger.ZenneMex\"><ZenneMex>" +
                "<Type Level=\"Debug\" Enabled=\"false\"/><Type Level=\"Warning\" Enabled=\"true\"/><Type Level=\"Error\" Enabled=\"true\"/><Type Level=\"Information\" Enabled=\"true\"/>" +
                "<Contexts Enabled=\"true\" IncludesList=\"true\"><Context name=\"Billing\"/></Contexts>" +
                "<Output><ActiveAppenderName>File</ActiveAppenderName><Appender name=\"File\"><Parameter name=\"Filename\">" + log + "</Parameter></Appender></Output>" +
                "</ZenneMex></Logger>"));

            // The format arguments follow the context: 42 fills {0}, giving "order 42 failed".
            Logger.Log(LogTypes.Error, "order {0} failed", new Context("Billing"), 42);
            Logger.Log(LogTypes.Debug, "hidden debug", new Context("Billing"));
            Logger.Log(LogTypes.Error, "hidden context", new Context("Other"));
            // A call without a context is dropped as well, since the context list only holds
            // Billing.
            Logger.Log(LogTypes.Error, "hidden default");
            Logger.Log(LogTypes.Info, "started", new Context("Billing"));

            string[] lines = File.ReadAllLines(log);
            // Only the Error and Info calls in Billing pass both checks, which gives two lines.
            Assert.Equal(2, lines.Length);
            // Each line ends with the context, the level name and the rendered text, separated by
            // tabs; LogTypes.Info is written as Information.
            Assert.EndsWith("\tBilling\tError\torder 42 failed", lines[0]);
            Assert.EndsWith("\tBilling\tInformation\tstarted", lines[1]);
            // Warning was never logged here, but it is enabled for Billing; Debug without a
            // context is off.
            Assert.True(Logger.IsLoggingEnabled(LogTypes.Warning, new Context("Billing")));
            Assert.False(Logger.IsLoggingEnabled(LogTypes.Debug));
        }

        [Fact]
        public void BadZenneMexConfigurationFailsTheStart()
        {
            // Enabled must read true or false; "yes" makes Init throw ApplicationException.
            Assert.Throws<ApplicationException>(() => Logger.Init(Config("<Logger type=\"JalvoVan.Std.Foundation.Logger.ZenneMex\"><ZenneMex>" +
                "<Type Level=\"Debug\" Enabled=\"yes\"/></ZenneMex></Logger>")));
        }

        [Fact]
        public void Log4netPathAppliesTheContextAndModuleFilters()
        {
            // There are three memory appenders under an INFO root. "allowed" lists Billing and
            // Stock, separated by a semicolon. "denied" excludes Billing. "modules" denies this
            // test's own namespace, which is where the log calls come from.
            Logger.Init(Config("<Logger type=\"JalvoVan.Std.Foundation.Logger.Log4netLogger\"><Log4net><log4net>" +
                "<appender name=\"allowed\" type=\"log4net.Appender.MemoryAppender\"><filter type=\"JalvoVan.Std.Foundation.Logger.ContextsSeperateStringsFilter, JalvoVan.Std.Foundation.Logger\"><AllowedContextsList value=\"Billing;Stock\"/></filter></appender>" +
                "<appender name=\"denied\" type=\"log4net.Appender.MemoryAppender\"><filter type=\"JalvoVan.Std.Foundation.Logger.ContextsSeperateStringsFilter, JalvoVan.Std.Foundation.Logger\"><DeniedContextsList value=\"Billing\"/></filter></appender>" +
                "<appender name=\"modules\" type=\"log4net.Appender.MemoryAppender\"><filter type=\"JalvoVan.Std.Foundation.Logger.SourceModulesSeperateStringsFilter, JalvoVan.Std.Foundation.Logger\"><DeniedModulesList value=\"Enterprise.Tests.Part022\"/></filter></appender>" +
                "<root><level value=\"INFO\"/><appender-ref ref=\"allowed\"/><appender-ref ref=\"denied\"/><appender-ref ref=\"modules\"/></root>" +
                "</log4net></Log4net></Logger>"));

            Logger.Log(LogTypes.Error, "total {0}", new Context("Billing"), 7);
            Logger.Log(LogTypes.Warning, "low stock", new Context("Stock"));
            Logger.Log(LogTypes.Information, "hello", new Context("Web"));
            // Debug is below the INFO root level, so it reaches no appender.
            Logger.Log(LogTypes.Debug, "below the level", new Context("Billing"));

            // The appenders are looked up in the log4net repository of the logger's assembly and
            // keyed by their configured names.
            var appenders = log4net.LogManager.GetRepository(typeof(Logger).Assembly).GetAppenders().Cast<MemoryAppender>().ToDictionary(a => a.Name);
            // The logger name of each event is the context name.
            Assert.Equal(new[] { "Billing:total 7", "Stock:low stock" }, appenders["allowed"].GetEvents().Select(e => e.LoggerName + ":" + e.RenderedMessage));
            Assert.Equal(new[] { "Stock:low stock", "Web:hello" }, appenders["denied"].GetEvents().Select(e => e.LoggerName + ":" + e.RenderedMessage));
            // Every call here comes from Enterprise.Tests.Part022, so the module filter drops all
            // of them.
            Assert.Empty(appenders["modules"].GetEvents());
            // On this back end Debug follows the INFO root level and stays off even for Billing.
            Assert.False(Logger.IsLoggingEnabled(LogTypes.Debug, new Context("Billing")));
        }
    }
}
