/*
 * Logs once at each Serilog level through IikoSink and checks which host ILog method gets the
 * line. Errors go to Error, with " | " and the exception's message when an exception is given.
 * Information goes to Info, and warning, fatal and verbose all go to Warn, so the warning's
 * exception is dropped.
 */
using System;
using Plugin.Extension;
using Serilog;
using Serilog.Events;
using Xunit;

namespace Plugin.Tests
{
    public class ExtensionTests
    {
        [Fact]
        public void EachLevelReachesItsHostLogMethod()
        {
            var host = new FakeHost();
            var logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.IikoSink().CreateLogger();
            var exception = new InvalidOperationException("boom");

            logger.Error(exception, "error {Number}", 1);
            logger.Error("error");
            logger.Information("info");
            logger.Warning(exception, "warning");
            logger.Fatal("fatal");
            logger.Verbose("verbose");

            Assert.Equal(new[] {"ERROR error 1 | boom", "ERROR error", "INFO info", "WARN warning", "WARN fatal", "WARN verbose"},
                host.Log);
        }
    }
}
