using LazyCache;
using Awesome.Iiko.ViewSession;

namespace Plugin.AlroTra
{
    /// <summary>
    /// Глобальный контекст AlroTra: кэш и сессия окон настроек.
    /// </summary>
    public static class PluginContext
    {
        public static IAppCache AppCache { get; private set; }

        public static ViewSession ViewSession { get; private set; }

        public static void Initialize()
        {
            AppCache = new CachingService();
            ViewSession = new ViewSession();
        }
    }
}
