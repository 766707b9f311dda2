/*
 * Covers the State plug-in part and the message extension methods on IOperationService, both
 * against a FakeHost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Plugin.State.App.Extensions;
using Resto.Front.Api;
using Xunit;

namespace Plugin.Tests
{
    public class StateTests
    {
        [Fact]
        public void StateFollowsTheScreenAndFailuresAreOnlyLogged()
        {
            var host = new FakeHost();
            var subscriptions = new Stack<IDisposable>();
            // Run writes the state file straight away with LockScreen, before any screen change.
            State.Main.Run(subscriptions);
            Assert.Equal("LockScreen", host.State);
            // A standard reader follows the file's XML declaration.
            Assert.Equal("LockScreen", XDocument.Load(host.StatePath).Root.Element("CurrentScreen").Value);

            host.Screens.OnNext(new OrderEditScreen());
            Assert.Equal("OrderEditScreen", host.State);

            // A null screen, and then a write into a deleted configs directory, must each end as
            // an ERROR log line rather than an exception from the subject.
            host.Screens.OnNext(null);
            Assert.Contains(host.Log, line => line.StartsWith("ERROR Fail OnScreenChanged"));
            Directory.Delete(host.ConfigsDirectory, true);
            host.Screens.OnNext(new OrderEditScreen());
            Assert.Contains(host.Log, line => line.StartsWith("ERROR Fail screen changed to \"OrderEditScreen\""));
            subscriptions.Pop().Dispose();
        }

        [Fact]
        public void MessagesReachTheHostWithTheirDefaults()
        {
            var host = new FakeHost();
            IOperationService operations = host;
            // Without a timeout, the expected defaults are 8 s for errors, 2 s for notifications
            // and 4 s for warnings. An explicit 1 s overrides them, and the source is always
            // State. The whitespace-only message and the null service add nothing, so only four
            // entries are expected.
            operations.AddErrorMessage("error");
            operations.AddNotificationMessage("info");
            operations.AddWarningMessage("warning");
            operations.AddWarningMessage("warning", TimeSpan.FromSeconds(1));
            operations.AddErrorMessage(" ");
            ((IOperationService) null).AddErrorMessage("nobody");
            Assert.Equal(new[] {"error|State|00:00:08", "info|State|00:00:02", "warning|State|00:00:04", "warning|State|00:00:01"},
                host.Messages);

            // Once the host throws, the extension logs an ERROR naming the message and the error
            // instead of rethrowing.
            host.FailsMessages = true;
            operations.AddNotificationMessage("lost");
            Assert.Contains("ERROR Failed to display message \"lost\" on screen due to error: \"host failure\" | host failure", host.Log);
        }
    }
}
