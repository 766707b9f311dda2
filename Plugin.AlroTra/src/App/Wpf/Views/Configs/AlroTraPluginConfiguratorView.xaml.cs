/*
 * Code-behind for the configurator window, whose Generator builds the view, a model and a view
 * model and passes all three to MvvmFactory to get the Window.
 */
using Resto.Front.Api.UI;
using System.Windows;
using Plugin.AlroTra.App.Wpf.Base;
using Plugin.AlroTra.App.Wpf.Models.Configs;
using Plugin.AlroTra.App.Wpf.ViewModels.Configs;

namespace Plugin.AlroTra.App.Wpf.Views.Configs
{
    /// <summary>
    /// Логика взаимодействия для AlroTraPluginConfiguratorView.xaml
    /// </summary>
    public partial class AlroTraPluginConfiguratorView
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        public AlroTraPluginConfiguratorView()
        {
            InitializeComponent();
        }

        public static Window Generator(IViewManager viewManager)
        {
            var view = new AlroTraPluginConfiguratorView();
            // This constructor loads the config and keeps the view manager that ConfigSave uses
            // for its permission check.
            var model = new AlroTraPluginConfiguratorModel(viewManager);
            var viewModel = new AlroTraPluginConfiguratorViewModel();
            return MvvmFactory.CreateWindow(model, viewModel, view);
        }
    }
}
