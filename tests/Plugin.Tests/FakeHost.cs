/*
 * Gives each test a fresh host. Constructing a FakeHost points the static PluginContext services
 * and the static Serilog logger at it, so the newest instance receives everything the plug-in
 * sends. It records log lines, messages and menu buttons in lists that tests assert on. It also
 * pushes the screen changes a test drives through a subject and answers the permission popup from
 * a flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Plugin.Extension;
using Plugin.State.App.Extensions;
using Plugin.State.App.Handlers;
using Resto.Front.Api;
using Resto.Front.Api.Data.Screens;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;
using Serilog;
using Xunit;

// The plug-in's contexts and logger are static, as in the host: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    public class OrderEditScreen : IScreen
    {
    }

    /// <summary>
    /// Plays the host for one test: records what the plug-in hands it, in a configs directory of its own.
    /// </summary>
    internal sealed class FakeHost : ILog, IOperationService, INotificationService, IPluginIntegrationService,
        IViewManager, IUser
    {
        /// <summary>
        /// Each entry is the level word, a space and the message. Error with an exception appends "
        /// | " and the exception's message, and tests match these strings exactly.
        /// </summary>
        public readonly List<string> Log = new List<string>();
        /// <summary>
        /// Entries take the form message|source|timeout, for example "error|State|00:00:08". A null
        /// timeout leaves the last part empty.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public readonly Dictionary<string, Action<(IViewManager vm, IReceiptPrinter printer)>> Buttons =
            new Dictionary<string, Action<(IViewManager vm, IReceiptPrinter printer)>>();
        public readonly Subject<IScreen> Screens = new Subject<IScreen>();
        /// <summary>
        /// A new GUID-named folder under the temp path keeps one test's config and state files away
        /// from another's.
        /// </summary>
        public readonly string ConfigsDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public bool ConfirmsPermission;
        /// <summary>
        /// When set, every Add*Message call throws, so tests can check how the caller handles a
        /// host failure.
        /// </summary>
        public bool FailsMessages;

        public FakeHost()
        {
            Directory.CreateDirectory(ConfigsDirectory);
            // Services is not set here, so it keeps whatever value it already had.
            PluginContext.Log = this;
            PluginContext.Operations = this;
            PluginContext.Notifications = this;
            PluginContext.Integration = this;
            // Routes Serilog calls in plug-in code through IikoSink into this host's Log.
            Serilog.Log.Logger = new LoggerConfiguration().WriteTo.IikoSink().CreateLogger();
        }

        public string StatePath => Path.Combine(ConfigsDirectory, "plugin_state.xml");

        /// <summary>
        /// Reads the state file and returns its CurrentScreen. It throws if the file does not
        /// exist.
        /// </summary>
        public string State => File.ReadAllText(StatePath).FromXml<PluginState>().CurrentScreen;

        public void Info(string message) => Log.Add("INFO " + message);
        public void Warn(string message) => Log.Add("WARN " + message);
        public void Error(string message) => Log.Add("ERROR " + message);
        public void Error(string message, Exception exception) => Log.Add($"ERROR {message} | {exception.Message}");

        /// <summary>
        /// The terminal, terminals group, restaurant and credentials are all null for this host.
        /// </summary>
        public ITerminal GetHostTerminal() => null;
        public ITerminalsGroup GetHostTerminalsGroup() => null;
        public IRestaurant GetHostRestaurant() => null;
        public ICredentials AuthenticateByPin(string pin) => null;

        public void AddErrorMessage(string message, string source, TimeSpan? timeout) => AddMessage(message, source, timeout);
        public void AddNotificationMessage(string message, string source, TimeSpan? timeout) => AddMessage(message, source, timeout);
        public void AddWarningMessage(string message, string source, TimeSpan? timeout) => AddMessage(message, source, timeout);

        private void AddMessage(string message, string source, TimeSpan? timeout)
        {
            if (FailsMessages) throw new InvalidOperationException("host failure");
            Messages.Add($"{message}|{source}|{timeout}");
        }

        public IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager vm, IReceiptPrinter printer)> callback)
        {
            // Dictionary.Add throws on a caption that is already present. Disposing the returned
            // handle removes the button again.
            Buttons.Add(caption, callback);
            return Disposable.Create(() => Buttons.Remove(caption));
        }

        public IObservable<IScreen> ScreenChanged => Screens;

        public string GetConfigsDirectoryPath() => ConfigsDirectory;

        /// <summary>
        /// Answers with this host as the confirming user when ConfirmsPermission is set, and with
        /// null otherwise. The permission code and the flag are ignored.
        /// </summary>
        public IUser ShowCheckPermissionPopup(string permissionCode, bool showConfirmPopupAnyway) =>
            ConfirmsPermission ? this : null;
    }
}
