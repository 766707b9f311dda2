/*
 * Binds the logging, credentials, service-provider, operation, notification and integration
 * interfaces to the matching members of the front API's PluginContext, so they can be resolved
 * through a Ninject kernel.
 */
using System;
using Ninject;
using Ninject.Modules;
using Resto.Front.Api;

namespace Plugin.State.App.DependencyInjection.Modules
{
    public class PluginContextModule : NinjectModule
    {
        public override void Load()
        {
            Bind<ILog>().ToMethod(context => Resto.Front.Api.PluginContext.Log);
            // Resolving credentials runs a PIN authentication on each request, since the binding
            // has no scope.
            Bind<Resto.Front.Api.Data.Security.ICredentials>().ToMethod(context => Resto.Front.Api.PluginContext.Operations.AuthenticateByPin("<PIN>"));
            Bind<IServiceProvider>().ToMethod(context => Resto.Front.Api.PluginContext.Services);
            Bind<IOperationService>().ToMethod(context => Resto.Front.Api.PluginContext.Operations);
            Bind<INotificationService>().ToMethod(context => Resto.Front.Api.PluginContext.Notifications);
            Bind<IPluginIntegrationService>().ToMethod(context => Resto.Front.Api.PluginContext.Integration);
        }
    }
}
