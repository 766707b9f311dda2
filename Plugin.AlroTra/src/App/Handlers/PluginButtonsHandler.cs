/*
 * Adds an "AlroTra settings" entry to the host's plugins menu for as long as a handler instance
 * lives; the constructor registers it and Dispose undoes the registration.
 */
using System;
using System.Reactive.Disposables;
using Plugin.AlroTra.App.Wpf.Views.Configs;

namespace Plugin.AlroTra.App.Handlers
{
    public sealed class PluginButtonsHandler : IDisposable
    {
        internal PluginButtonsHandler()
        {
            // The button opens the settings window; disposing the composite removes the button.
            _subscription = new CompositeDisposable
            {
                Resto.Front.Api.PluginContext.Operations.AddButtonToPluginsMenu("AlroTra settings",
                    x => PluginContext.ViewSession.Show(() => AlroTraPluginConfiguratorView.Generator(x.vm)))
            };
        }

        /// <summary>
        /// Holds the menu registration, which is the only resource this handler releases on
        /// Dispose.
        /// </summary>
        private readonly IDisposable _subscription;

        public void Dispose()
        {
            _subscription.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
