using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Plugin.State.App.Handlers;
using Serilog;

namespace Plugin.State
{
    public static class Main
    {
        /// <summary>
        /// Настройка и старт плагина.
        /// </summary>
        /// <param name="subscriptions">
        /// Стэк с подписками. Кладем сюда все подписки, чтобы избавиться от необходимости
        /// вызова <see cref="Dispose"/> на каждой из них по отдельности.
        /// </param>
        public static void Run(Stack<IDisposable> subscriptions)
        {
            // The handler subscribes to screen changes and writes the initial state in its
            // constructor. Disposing it from the stack ends the subscription.
            subscriptions.Push(new ScreenChangedHandler());
        }

        /// <summary>
        /// Процедура остановки плагина. Обычно здесь делают освобождение ресурсов и закрывают
        /// открытые соединения.
        /// </summary>
        public static void Stop()
        {
        }
    }
}
