namespace Plugin.AlroTra.App.Models
{
    /// <summary>
    /// Настройки плагина. Public with a parameterless constructor for XmlSerializer.
    /// </summary>
    public class AlroTraPluginConfig
    {
        /// <summary>
        /// Built-in defaults: a new object on each read, so edits never change them.
        /// </summary>
        public static AlroTraPluginConfig Default => new AlroTraPluginConfig();
    }
}
