/*
 * Runs the plug-in entry point against a FakeHost. Starting must write the state file with the
 * lock screen, log the start warning, add the settings button and send a Sentry event. Disposing
 * must stop the state updates, remove the button and log the stop message last.
 */
using System.IO;
using System.Linq;
using Sentry;
using Xunit;

namespace Plugin.Tests
{
    public class EntryPointTests
    {
        [Fact]
        public void StartWritesTheStateAndReportsTheStart()
        {
            var host = new FakeHost();
            using (new EntryPoint())
            {
                Assert.Equal("LockScreen", host.State);
                Assert.Contains("WARN Start project:\"iiko-alrotra\", version:\"0.1.4\", env:\"dev\"", host.Log);
                Assert.DoesNotContain(host.Log, line => line.StartsWith("ERROR"));
                Assert.Equal(new[] {"AlroTra settings"}, host.Buttons.Keys);
                Assert.NotEqual(SentryId.Empty, SentrySdk.LastEventId);
            }
        }

        [Fact]
        public void StopReleasesTheSubscriptionsAndSaysSo()
        {
            var host = new FakeHost();
            new EntryPoint().Dispose();

            // The state file is deleted first, so its absence after the screen change shows that
            // nothing wrote it once the plug-in was disposed.
            File.Delete(host.StatePath);
            host.Screens.OnNext(new OrderEditScreen());
            Assert.False(File.Exists(host.StatePath));
            Assert.Empty(host.Buttons);
            Assert.Equal("INFO Plugin stopped.", host.Log.Last());
            Assert.DoesNotContain(host.Log, line => line.StartsWith("ERROR"));
        }
    }
}
