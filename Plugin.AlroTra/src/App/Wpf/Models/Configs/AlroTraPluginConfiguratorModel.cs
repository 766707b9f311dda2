/*
 * Saves the plugin configuration after a permission check. The view-manager constructor loads the
 * config once, and ConfigSave writes that same object back, refreshes the shared cache entry and
 * closes the view session inside a loading operation.
 */
using System;
using LazyCache;
using Resto.Front.Api.UI;
using Plugin.AlroTra.App.Helpers.Config;
using Plugin.AlroTra.App.Models;
using Plugin.AlroTra.App.Wpf.Base;
using Plugin.AlroTra.App.Wpf.ViewModels;

namespace Plugin.AlroTra.App.Wpf.Models.Configs
{
    internal class AlroTraPluginConfiguratorModel : BaseModel
    {
        private readonly IViewManager _viewManager;
        private readonly AlroTraPluginConfig _config;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public AlroTraPluginConfiguratorModel()
        {
        }
        
        public AlroTraPluginConfiguratorModel(IViewManager viewManager)
        {
            _config = new AlroTraPluginConfigLoader().Load();
            _viewManager = viewManager;
        }

        public void ConfigSave()
        {
            // Nothing is saved or closed unless the permission popup returns true.
            if (ViewModel.ShowCheckPermissionPopup(_viewManager))
            {
                RunLoadingOperation(
                    () =>
                    {
                        new AlroTraPluginConfigLoader().Save(_config);
                        
                        // Removing before adding replaces any cached copy with the just-saved
                        // object, which then expires one minute after saving.
                        PluginContext.AppCache.Remove("AlroTraPluginConfig");
                        PluginContext.AppCache.Add("AlroTraPluginConfig", _config, DateTimeOffset.Now.AddMinutes(1));

                        PluginContext.ViewSession.Close();
                    });
            }
        }
        
        public bool CanConfigSave() => true;
    }
}
