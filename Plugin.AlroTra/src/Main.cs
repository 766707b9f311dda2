using System;
using System.Collections.Generic;
using Plugin.AlroTra.App.Handlers;

namespace Plugin.AlroTra
{
    public static class Main
    {
        /// <summary>
        /// Настройка и старт плагина.
        /// </summary>
        /// <param name="subscriptions">
        /// Стэк с подписками. Кладем сюда все подписки, чтобы освободить их при остановке плагина.
        /// </param>
        public static void Run(Stack<IDisposable> subscriptions)
        {
            // The handler adds the settings button to the plug-ins menu. Disposing it from the stack
            // removes the button.
            subscriptions.Push(new PluginButtonsHandler());
        }

        /// <summary>
        /// Процедура остановки плагина.
        /// </summary>
        public static void Stop()
        {
        }
    }
}
