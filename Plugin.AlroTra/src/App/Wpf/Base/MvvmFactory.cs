/*
 * Wires a window to its view model and model: the view model keeps both the model and the window,
 * and the window binds to the view model through its DataContext.
 */
using System.Windows;

namespace Plugin.AlroTra.App.Wpf.Base
{
    internal static class MvvmFactory
    {
        /// <summary>
        /// Связывает окно, модель представления и модель.
        /// </summary>
        public static Window CreateWindow(BaseModel model, BaseViewModel viewModel, Window window)
        {
            viewModel.Model = model;
            viewModel.Window = window;
            window.DataContext = viewModel;
            return window;
        }
    }
}
