/*
 * Subscribes to the front's screen-change notifications and, on each change, writes the new
 * screen's type name into plugin_state.xml in the plugin's configs directory. Construction records
 * LockScreen as the initial state before any event arrives, and disposal ends the subscription.
 */
using System;
using System.IO;
using System.Reactive.Disposables;
using System.Text;
using Plugin.State.App.Extensions;
using Resto.Front.Api.Data.Screens;
using Serilog;

namespace Plugin.State.App.Handlers
{
    public sealed class ScreenChangedHandler : IDisposable
    {
        readonly IDisposable _subscription;

        internal ScreenChangedHandler()
        {
            _subscription = new CompositeDisposable
            {
                PluginContext.Notifications.ScreenChanged.Subscribe(OnScreenChanged)
            };
            
            // Writes an initial state right away, so the file holds a value before the first
            // screen change.
            SavePluginState("LockScreen");
        }

        private void OnScreenChanged(IScreen screen)
        {
            try
            {
                // Records the runtime class name of the screen object, not any title shown to the
                // user.
                SavePluginState(screen.GetType().Name);
            }
            catch (Exception ex)
            {
                Log.Error("Fail OnScreenChanged: {ErrorMessage}", ex.Message);
            }
        }
        
        private void SavePluginState(string screenName)
        {
            try
            {
                var pluginStatePath = Path.Combine(PluginContext.Integration.GetConfigsDirectoryPath(), "plugin_state.xml");

                var pluginState = new PluginState {CurrentScreen = screenName};

                // Overwrites the whole file with UTF-16 text on each call, so only the latest
                // screen is kept.
                File.WriteAllText(pluginStatePath, pluginState.ToXml(), Encoding.Unicode);

                Log.Information("Screen changed to {ScreenName}", screenName);
            }
            catch (Exception ex)
            {
                Log.Error("Fail screen changed to {ScreenName}: {ErrorMessage}", screenName, ex.Message);
            }
        }

        public void Dispose()
        {
            _subscription.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
