/*
 * Gives static access to front API services by resolving them from a Ninject kernel held in one
 * shared controller, which is built from PluginContextModule when the type is initialized. Each
 * property resolves anew on every read, and SetModule or ResetModule swaps the kernel that later
 * reads go through.
 */
using System;
using Ninject;
using Plugin.State.App.DependencyInjection.Controllers;
using Plugin.State.App.DependencyInjection.Modules;
using Resto.Front.Api;
using Resto.Front.Api.Data.Security;

namespace Plugin.State
{
    /// <summary>
    /// Глобальный контекст <see cref="Plugin"/>. 
    /// Здесь хранятся настройки, к которым требуется глобальный доступ.
    /// </summary>
    public static class PluginContext
    {
        /// <summary>
        /// Reads through the controller, so it reflects any kernel swapped in by SetModule or
        /// ResetModule.
        /// </summary>
        public static IKernel Kernel => Controller.Kernel;
        private static readonly NinjectController Controller = new NinjectController(new PluginContextModule());

        public static ILog IikoLogger => Kernel.Get<ILog>();
        public static ICredentials Credentials => Kernel.Get<ICredentials>();
        public static IServiceProvider Services => Kernel.Get<IServiceProvider>();
        public static ILicensingService Licensing => Kernel.Get<ILicensingService>();
        public static IOperationService Operations => Kernel.Get<IOperationService>();
        public static INotificationService Notifications => Kernel.Get<INotificationService>();
        public static IPluginIntegrationService Integration => Kernel.Get<IPluginIntegrationService>();

        public static void ResetModule()
        {
            Controller.ResetModule();
        }
        
        public static void SetModule(Ninject.Modules.NinjectModule module)
        {
            Controller.SetModule(module);
        }

        public static void Initialize()
        {
        }
    }
}
