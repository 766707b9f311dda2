/*
 * Acts as the plugin entry point for the iiko Front host. The constructor configures a static
 * Serilog logger that writes to Sentry and to an IikoSink, initializes the AlroTra and State
 * contexts and ViewSession, then starts both modules, which receive a shared stack of disposables.
 * Dispose undoes this in reverse: it stops the modules, pops and disposes each subscription, shuts
 * down ViewSession and finally flushes the logger. Startup exceptions are logged to the host log,
 * not rethrown, so a partial start leaves the already pushed subscriptions for Dispose to release.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Awesome.Iiko.ViewSession;
using Plugin.Extension;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Sentry.Serilog;
using Serilog;

namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin {
        private const string projectName = "iiko-alrotra";
        private const string releaseVersion = "0.1.4";
        private const string releaseType = "dev";

        #region Public methods
        public EntryPoint()
        {
            // The stack is created outside the try block, so Dispose can always drain it, even
            // when startup failed part way.
            subscriptions = new Stack<IDisposable>();
            try
            {
                // The logger is configured first because the static Log.Logger discards events
                // until it is assigned, so earlier Log calls would be lost.
                InitializeComponents();
                
                ViewSession.Initialize();
                
                AlroTra.Main.Run(subscriptions);
                State.Main.Run(subscriptions);
                
                ShowStartInfo();
            }
            catch(Exception e)
            {
                // A failure at any step skips the remaining steps. The host log is used here
                // because the Serilog logger may not exist yet.
                PluginContext.Log.Error(e.Message, e);
            }
        }
        private void ShowStartInfo()
        {
            try
            {
                Log.Warning("Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}", projectName, releaseVersion, releaseType);
            }
            catch ( Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }
        private void InitializeComponents()
        {
            InitializeLogger();
            AlroTra.PluginContext.Initialize();
            State.PluginContext.Initialize();
        }
        /// <summary>
        ///     Задача:
        ///     Конфигурирование Сентри
        /// </summary>
        private static void InitializeLogger()
        {
            // With these levels, Information and above become breadcrumbs, keeping up to 300 of
            // them, and Warning and above are sent as events. The Warning in ShowStartInfo
            // therefore reaches Sentry as an event.
            Log.Logger = new LoggerConfiguration()
                 .Enrich.WithProperty("ProjectName", projectName)
                 .Enrich.WithProperty("SourceName", "plugin")
                 .Enrich.WithProperty("ReleaseVersion", releaseVersion)
                 .Enrich.WithProperty("ReleaseType", releaseType)
                 .WriteTo.Sentry(options =>
                     {
                         options.Dsn = "https://SENTRY_PUBLIC_KEY@sentry.example/65";
                         options.SendDefaultPii = true;
                         options.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                         options.MaxBreadcrumbs = 300;
                         options.Environment = releaseType;
                         options.Release = releaseVersion;
                         options.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
                         options.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;
                         options.DefaultTags.Add("ProjectName", projectName);
                         options.DefaultTags.Add("SourceName", "plugin");
                         options.DefaultTags.Add("ReleaseVersion", releaseVersion);
                         options.DefaultTags.Add("ReleaseType", releaseType);
                         AddIikoTags(options);
                     })
                 .WriteTo.IikoSink()
                 .CreateLogger();
        }
        /// <summary>
        ///     Задача:
        ///     Добавление нестандартных тегов
        /// </summary>
        private static void AddIikoTags(SentrySerilogOptions options)
        {
            // Each host lookup is null-conditional, so a missing terminal, group or restaurant
            // adds its tags with null values instead of throwing. Tag keys must stay distinct,
            // because DefaultTags is a dictionary and Add throws on a duplicate key.
            var terminal = PluginContext.Operations.GetHostTerminal();
            options.DefaultTags.Add("TerminalId", terminal?.Id.ToString());
            options.DefaultTags.Add("TerminalName", terminal?.Name);
            var terminalsGroup = PluginContext.Operations.GetHostTerminalsGroup();
            options.DefaultTags.Add("TerminalsGroupId", terminalsGroup?.Id.ToString());
            options.DefaultTags.Add("TerminalsGroupName", terminalsGroup?.Name);
            var restaurant = PluginContext.Operations.GetHostRestaurant();
            options.DefaultTags.Add("RestaurantName", restaurant?.Name);
            options.DefaultTags.Add("DepartmentCode", restaurant?.DepartmentCode);
            options.DefaultTags.Add("CompanyName", restaurant?.CompanyName);
            options.DefaultTags.Add("DepartmentId", restaurant?.DepartmentId.ToString());
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        ///     Задача:
        ///     Остановка работы плагина
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Each shutdown step has its own try block, so one failure does not stop the steps
                // after it. InvalidComObjectException is ignored without logging, and any other
                // exception is logged.
                AlroTra.Main.Stop();
            }
            catch(System.Runtime.InteropServices.InvalidComObjectException)
            {}
            catch(Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            try
            {
                State.Main.Stop();
            }
            catch(System.Runtime.InteropServices.InvalidComObjectException)
            {}
            catch(Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // Popping releases subscriptions in the reverse of the order they were pushed. Each
            // disposal is guarded separately, so a throwing subscription does not stop the rest.
            while(subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch(System.Runtime.InteropServices.InvalidComObjectException)
                {}
                catch(Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }
            try
            {
                ViewSession.Shutdown();
            }
            catch(Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
            // The flush comes after every other step, so errors logged during shutdown are still
            // delivered before the logger closes.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
        /// <summary>
        /// The stack is passed to both modules' Run methods, which fill it; Dispose is the only
        /// place that empties it.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;
        #endregion
    }
}
