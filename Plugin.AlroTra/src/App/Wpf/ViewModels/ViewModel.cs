using Resto.Front.Api.UI;

namespace Plugin.AlroTra.App.Wpf.ViewModels
{
    internal static class ViewModel
    {
        /// <summary>
        /// Право на изменение настроек плагина.
        /// </summary>
        private const string ConfigPermissionCode = "PLUGIN_CONFIG";

        /// <summary>
        /// Asks the host's permission popup every time; true only when a user confirmed it.
        /// </summary>
        public static bool ShowCheckPermissionPopup(IViewManager viewManager)
        {
            return viewManager.ShowCheckPermissionPopup(ConfigPermissionCode, true) != null;
        }
    }
}
