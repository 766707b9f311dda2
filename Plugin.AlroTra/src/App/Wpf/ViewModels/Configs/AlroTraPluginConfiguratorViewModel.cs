/*
 * Gives the view the configurator model, routing ApplyCommand to the model's save and CloseCommand
 * to closing the window.
 */
using Plugin.AlroTra.App.Wpf.Base;
using Plugin.AlroTra.App.Wpf.Models.Configs;

namespace Plugin.AlroTra.App.Wpf.ViewModels.Configs
{
    internal sealed class AlroTraPluginConfiguratorViewModel : BaseViewModel
    {
        public new AlroTraPluginConfiguratorModel Model => base.Model as AlroTraPluginConfiguratorModel;

        /// <summary>
        /// A new command is built on each read, bound to whatever Model holds at that moment.
        /// </summary>
        public RelayCommand ApplyCommand => new RelayCommand(Model.ConfigSave, Model.CanConfigSave);
        public RelayCommand CloseCommand => new RelayCommand(Window.Close);

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public AlroTraPluginConfiguratorViewModel() => base.Model = new AlroTraPluginConfiguratorModel();
    }
}
