using System.IO;
using System.Text;
using Plugin.State.App.Extensions;

namespace Plugin.AlroTra.App.Helpers.Config
{
    /// <summary>
    /// Загружает и сохраняет XML-настройки в каталоге конфигураций iikoFront.
    /// </summary>
    internal abstract class BaseConfigLoader<T> where T : class
    {
        protected abstract string BaseConfigFileName { get; }

        protected abstract string ConfigFileName { get; }

        protected abstract T GetDefaultConfig();

        /// <summary>
        /// Reads the user's file, else the base file, else returns the built-in default.
        /// </summary>
        public T Load()
        {
            foreach (var fileName in new[] {ConfigFileName, BaseConfigFileName})
            {
                var path = GetPath(fileName);
                if (File.Exists(path))
                {
                    return File.ReadAllText(path).FromXml<T>();
                }
            }
            return GetDefaultConfig();
        }

        /// <summary>
        /// Always writes the user's file; the base file is never changed.
        /// </summary>
        public void Save(T config)
        {
            File.WriteAllText(GetPath(ConfigFileName), config.ToXml(), Encoding.Unicode);
        }

        private static string GetPath(string fileName)
        {
            return Path.Combine(Resto.Front.Api.PluginContext.Integration.GetConfigsDirectoryPath(), fileName);
        }
    }
}
