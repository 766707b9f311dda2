/*
 * Sends Serilog events to the front API's plugin log (PluginContext.Log). Each message is rendered
 * with an optional format provider, and Serilog levels are mapped onto the log's Error, Info and
 * Warn methods.
 */
using System;
using Resto.Front.Api;
using Serilog.Events;

namespace Plugin.Extension.LogEventSinks
{
    public class IikoSink : Serilog.Core.ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }


        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage(_formatProvider);

            // Only Error events pass their exception along; an exception attached to an event at
            // any other level is dropped.
            if (logEvent.Level == LogEventLevel.Error && logEvent.Exception != null)
            {
                PluginContext.Log.Error(message, logEvent.Exception);
            }
            else if (logEvent.Level == LogEventLevel.Error)
            {
                PluginContext.Log.Error(message);
            }
            else if (logEvent.Level == LogEventLevel.Information)
            {
                PluginContext.Log.Info(message);
            }
            else
            {
                // Every other level, including Verbose, Debug, Warning and Fatal, is written as a
                // warning.
                PluginContext.Log.Warn(message);
            }
        }
    }
}
