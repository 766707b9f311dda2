// Stand-in for the iikoFront host, a whole POS program that is not rebuilt. It does the host's part and
// no more: it sets the plug-in API services on PluginContext, creates Plugin.EntryPoint as the host does
// once a licence is granted (it models no licensing and grants nothing), raises screen changes and
// presses plug-in menu buttons on typed commands, and disposes the plug-in at `exit` or end of input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Resto.Front.Api;
using Resto.Front.Api.Data.Screens;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Resto.Front.Host
{
    public class LockScreen : IScreen
    {
    }

    public class OrderEditScreen : IScreen
    {
    }

    public class PaymentScreen : IScreen
    {
    }

    internal sealed class HostObject : ITerminal, ITerminalsGroup, IRestaurant, IUser
    {
        public Guid Id { get; } = Guid.NewGuid();
        public string Name { get; set; }
        public string DepartmentCode { get; set; }
        public string CompanyName { get; set; }
        public Guid DepartmentId { get; } = Guid.NewGuid();
    }

    /// <summary>
    /// The host's services, on the console.
    /// </summary>
    internal sealed class Host : ILog, IOperationService, INotificationService, IPluginIntegrationService,
        IViewManager, IServiceProvider
    {
        private readonly string _configsDirectory;
        private readonly Dictionary<string, Action<(IViewManager vm, IReceiptPrinter printer)>> _buttons =
            new Dictionary<string, Action<(IViewManager vm, IReceiptPrinter printer)>>();
        private readonly Subject<IScreen> _screenChanged = new Subject<IScreen>();
        private readonly IScreen[] _screens = {new LockScreen(), new OrderEditScreen(), new PaymentScreen()};
        private readonly HostObject _terminal = new HostObject {Name = "Terminal 1"};
        private readonly HostObject _terminalsGroup = new HostObject {Name = "Group 1"};
        private readonly HostObject _restaurant = new HostObject
            {Name = "Restaurant 1", DepartmentCode = "D1", CompanyName = "Company 1"};

        public Host(string configsDirectory) => _configsDirectory = configsDirectory;

        public void Info(string message) => Console.WriteLine($"INFO  {message}");
        public void Warn(string message) => Console.WriteLine($"WARN  {message}");
        public void Error(string message) => Console.WriteLine($"ERROR {message}");
        public void Error(string message, Exception exception) => Console.WriteLine($"ERROR {message}\n{exception}");

        public ITerminal GetHostTerminal() => _terminal;
        public ITerminalsGroup GetHostTerminalsGroup() => _terminalsGroup;
        public IRestaurant GetHostRestaurant() => _restaurant;

        /// <summary>
        /// Every PIN is refused with an exception because this host has no users, while the real
        /// iikoFront host returns credentials for a valid PIN.
        /// </summary>
        public ICredentials AuthenticateByPin(string pin) =>
            throw new UnauthorizedAccessException("The host stand-in has no users: PIN refused.");

        public void AddErrorMessage(string message, string source, TimeSpan? timeout) =>
            Console.WriteLine($"[error message from {source} for {timeout}] {message}");
        public void AddNotificationMessage(string message, string source, TimeSpan? timeout) =>
            Console.WriteLine($"[notification from {source} for {timeout}] {message}");
        public void AddWarningMessage(string message, string source, TimeSpan? timeout) =>
            Console.WriteLine($"[warning message from {source} for {timeout}] {message}");

        public IDisposable AddButtonToPluginsMenu(string caption,
            Action<(IViewManager vm, IReceiptPrinter printer)> callback)
        {
            _buttons.Add(caption, callback);
            return Disposable.Create(() => _buttons.Remove(caption));
        }

        public IObservable<IScreen> ScreenChanged => _screenChanged;

        public string GetConfigsDirectoryPath() => _configsDirectory;

        public IUser ShowCheckPermissionPopup(string permissionCode, bool showConfirmPopupAnyway)
        {
            Console.Write($"Permission {permissionCode} needed. Confirm? (y/n) ");
            return Console.ReadLine()?.Trim() == "y" ? new HostObject {Name = "Confirming user"} : null;
        }

        public object GetService(Type serviceType) => serviceType.IsInstanceOfType(this) ? this : null;

        public void ChangeScreen(string name)
        {
            var screen = _screens.FirstOrDefault(s => s.GetType().Name == name);
            if (screen == null)
            {
                Console.WriteLine("Known screens: " + string.Join(", ", _screens.Select(s => s.GetType().Name)));
                return;
            }
            _screenChanged.OnNext(screen);
        }

        public void PressButton(string caption)
        {
            if (!_buttons.TryGetValue(caption, out var callback))
            {
                Console.WriteLine("Plug-in buttons: " + string.Join(", ", _buttons.Keys));
                return;
            }
            try
            {
                // The receipt printer is passed as null here, whereas the real host hands the
                // button callback a printer.
                callback((this, null));
            }
            catch (Exception e)
            {
                Console.WriteLine($"Plug-in button failed: {e}");
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: Resto.Front.Host.exe CONFIGS_DIRECTORY");
                return 1;
            }
            var host = new Host(Directory.CreateDirectory(args[0]).FullName);
            PluginContext.Log = host;
            PluginContext.Operations = host;
            PluginContext.Services = host;
            PluginContext.Notifications = host;
            PluginContext.Integration = host;

            var plugin = new Plugin.EntryPoint();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "exit")
            {
                var command = line.Trim().Split(new[] {' '}, 2);
                if (command.Length == 2 && command[0] == "screen")
                    host.ChangeScreen(command[1].Trim());
                else if (command.Length == 2 && command[0] == "button")
                    host.PressButton(command[1].Trim());
                else
                    Console.WriteLine("Commands: screen NAME, button CAPTION, exit");
            }
            plugin.Dispose();
            return 0;
        }
    }
}
