// Replacement for the Serilog-to-Sentry sink package (not served by any registry): hands events and
// breadcrumbs on to the served Sentry SDK.
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    public class SentrySerilogOptions : SentryOptions
    {
        /// <summary>
        /// Both levels default to Verbose here, so every log event becomes a Sentry event and a
        /// breadcrumb unless they are set; the real package defaults to Information for breadcrumbs
        /// and Error for events.
        /// </summary>
        public LogEventLevel MinimumBreadcrumbLevel { get; set; }

        public LogEventLevel MinimumEventLevel { get; set; }
    }

    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration loggerConfiguration,
            Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            return loggerConfiguration.Sink(new SentrySink(options));
        }
    }

    /// <summary>
    /// Initialises the SDK with its options and closes it, flushing, when Serilog disposes the sink.
    /// </summary>
    internal sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions _options;
        private readonly IDisposable _sdk;

        public SentrySink(SentrySerilogOptions options)
        {
            _options = options;
            _sdk = SentrySdk.Init(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= _options.MinimumEventLevel)
            {
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception)
                {
                    Message = message,
                    Level = logEvent.Level switch
                    {
                        LogEventLevel.Fatal => SentryLevel.Fatal,
                        LogEventLevel.Error => SentryLevel.Error,
                        LogEventLevel.Warning => SentryLevel.Warning,
                        LogEventLevel.Information => SentryLevel.Info,
                        _ => SentryLevel.Debug
                    }
                });
            }
            if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
            {
                SentrySdk.AddBreadcrumb(message, level: logEvent.Level switch
                {
                    LogEventLevel.Fatal => BreadcrumbLevel.Fatal,
                    LogEventLevel.Error => BreadcrumbLevel.Error,
                    LogEventLevel.Warning => BreadcrumbLevel.Warning,
                    LogEventLevel.Information => BreadcrumbLevel.Info,
                    _ => BreadcrumbLevel.Debug
                });
            }
        }

        public void Dispose() => _sdk.Dispose();
    }
}
