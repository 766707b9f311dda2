// Replacement for the library that shows plug-in WPF windows (not served by any registry).
// Each window gets a UI thread of its own. Mono has no WPF: no field of this class and nothing that
// Initialize, Shutdown and Close run names a WPF type, so those load there; only Show needs WPF.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;

namespace Awesome.Iiko.ViewSession
{
    public sealed class ViewSession
    {
        private static readonly List<ViewSession> OpenSessions = new List<ViewSession>();

        /// <summary>
        /// The open System.Windows.Window, or null.
        /// </summary>
        private object _window;

        /// <summary>
        /// Nothing to set up: every window starts its own UI thread.
        /// </summary>
        public static void Initialize()
        {
        }

        /// <summary>
        /// Closes the windows that are still open.
        /// </summary>
        public static void Shutdown()
        {
            ViewSession[] sessions;
            lock (OpenSessions)
            {
                sessions = OpenSessions.ToArray();
            }
            foreach (var session in sessions)
            {
                session.Close();
            }
        }

        /// <summary>
        /// Shows the window made by the generator on a UI thread of its own. A failure to make it is
        /// thrown to the caller.
        /// </summary>
        public void Show(Func<Window> generator)
        {
            Exception error = null;
            var created = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Window window;
                try
                {
                    window = generator();
                }
                catch (Exception e)
                {
                    error = e;
                    created.Set();
                    return;
                }
                _window = window;
                lock (OpenSessions)
                {
                    OpenSessions.Add(this);
                }
                created.Set();
                window.ShowDialog();
                _window = null;
                lock (OpenSessions)
                {
                    OpenSessions.Remove(this);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            created.Wait();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Closes the open window, on its own thread.
        /// </summary>
        public void Close()
        {
            var window = _window;
            if (window != null)
            {
                CloseWindow(window);
            }
        }

        private static void CloseWindow(object window)
        {
            var wpfWindow = (Window) window;
            wpfWindow.Dispatcher.Invoke(new Action(wpfWindow.Close));
        }
    }
}
