using System;
using System.Reactive.Disposables;

namespace Plugin.AlroTra.App.Handlers
{
    public sealed class PluginButtonsHandler : IDisposable
    {
        internal PluginButtonsHandler()
        {
            _subscription = new CompositeDisposable();
        }

        private readonly IDisposable _subscription;

        public void Dispose()
        {
            // Releases every held subscription; anything added to the composite afterwards is
            // disposed at once.
            _subscription.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
