/*
 * Supplies the two file names and the default settings that the shared base loader uses to read
 * the AlroTra plugin configuration.
 */
using Plugin.AlroTra.App.Models;

namespace Plugin.AlroTra.App.Helpers.Config
{
    internal sealed class AlroTraPluginConfigLoader : BaseConfigLoader<AlroTraPluginConfig>
    {
        /// <summary>
        /// The base file and the plugin config file have separate names.
        /// </summary>
        protected override string BaseConfigFileName => "base.quademex_plugin_config.xml";

        protected override string ConfigFileName => "quademex_plugin_config.xml";

        protected override AlroTraPluginConfig GetDefaultConfig()
        {
            return AlroTraPluginConfig.Default;
        }
    }
}
