/*
 * Holds the name of the current screen, written to disk as XML.
 */
namespace Plugin.State.App.Handlers
{
    public class PluginState
    {
        public string CurrentScreen { get; set; }
    }
}
