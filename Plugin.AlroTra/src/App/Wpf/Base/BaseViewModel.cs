using System.Windows;

namespace Plugin.AlroTra.App.Wpf.Base
{
    /// <summary>
    /// Базовая модель представления: модель и окно, которое она закрывает.
    /// </summary>
    internal abstract class BaseViewModel
    {
        public BaseModel Model { get; set; }

        public Window Window { get; set; }
    }
}
