/*
 * Adds an IikoSink method to Serilog's sink configuration, so the plugin log can be registered
 * during fluent logger setup.
 */
using System;
using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;

namespace Plugin.Extension
{
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// Пишет логи в лог плагинов iiko
        /// </summary>
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            // Returns the parent configuration so that more sinks or settings can be chained.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
