// Stand-in for the iikoFront plug-in API (the host's own library, not served by any registry).
// Only the members that the project calls; the host (here: stubs/Resto.Front.Host) implements them.
using System;
using Resto.Front.Api.Data.Screens;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// Services of the host, set by the host before it creates the plug-in.
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }
        public static IOperationService Operations { get; set; }
        public static IServiceProvider Services { get; set; }
        public static INotificationService Notifications { get; set; }
        public static IPluginIntegrationService Integration { get; set; }
    }

    public interface ILog
    {
        void Info(string message);
        void Warn(string message);
        void Error(string message);
        void Error(string message, Exception exception);
    }

    public interface IOperationService
    {
        ITerminal GetHostTerminal();
        ITerminalsGroup GetHostTerminalsGroup();
        IRestaurant GetHostRestaurant();
        ICredentials AuthenticateByPin(string pin);
        void AddErrorMessage(string message, string source, TimeSpan? timeout);
        void AddNotificationMessage(string message, string source, TimeSpan? timeout);
        void AddWarningMessage(string message, string source, TimeSpan? timeout);
        IDisposable AddButtonToPluginsMenu(string caption, Action<(IViewManager vm, IReceiptPrinter printer)> callback);
    }

    public interface ITerminal
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface ITerminalsGroup
    {
        Guid Id { get; }
        string Name { get; }
    }

    public interface IRestaurant
    {
        string Name { get; }
        string DepartmentCode { get; }
        string CompanyName { get; }
        Guid DepartmentId { get; }
    }

    public interface INotificationService
    {
        IObservable<IScreen> ScreenChanged { get; }
    }

    public interface IPluginIntegrationService
    {
        string GetConfigsDirectoryPath();
    }

    public interface ILicensingService
    {
    }
}

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// The licence module that the host checks before it creates the plug-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
        }
    }
}

namespace Resto.Front.Api.Data.Screens
{
    public interface IScreen
    {
    }
}

namespace Resto.Front.Api.Data.Security
{
    public interface ICredentials
    {
    }

    public interface IUser
    {
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        /// <summary>
        /// Returns the user who confirmed the permission, or null when it was not confirmed.
        /// </summary>
        IUser ShowCheckPermissionPopup(string permissionCode, bool showConfirmPopupAnyway);
    }

    public interface IReceiptPrinter
    {
    }
}
