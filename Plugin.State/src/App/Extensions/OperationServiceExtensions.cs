/*
 * Wraps the operation service's error, notification and warning calls so that each shows a message
 * in the front UI under a fixed sender name. Each helper fills in a default display time, skips
 * null services and blank text, and logs the shown message through Serilog. An exception thrown
 * while showing or logging is caught and logged, so the failure does not reach the caller.
 */
using System;
using Resto.Front.Api;
using Serilog;

namespace Plugin.State.App.Extensions
{
    /// <summary>
    /// Расширение типа <see cref="IOperationService"/>.
    /// </summary>
    public static class OperationServiceExtensions
    {
        /// <summary>
        /// Sender name passed with every message; it also appears in the log entries.
        /// </summary>
        public const string Sender = "State";
        
        #region Ошибка

        /// <summary>
        /// Отображает в iikoFront сообщение об ошибке.
        /// </summary>
        /// <param name="operationService"></param>
        /// <param name="message">Текст сообщения.</param>
        /// <param name="timeout">Таймаут отображения сообщения (по-умолчанию 8 секунд).</param>
        public static void AddErrorMessage(this IOperationService operationService, string message,
            TimeSpan? timeout = null)
        {
            try
            {
                // The default is applied before the null checks; for example, a null timeout
                // becomes 8 seconds, while an explicit 3 seconds is kept.
                timeout = timeout ?? TimeSpan.FromSeconds(8);
                // A missing service or a null, empty or whitespace-only message makes the call a
                // silent no-op, with nothing logged.
                if (operationService == null) return;
                if (string.IsNullOrWhiteSpace(message)) return;
                operationService.AddErrorMessage(message, Sender, timeout);
                // Logged only after the display call returned without throwing.
                Log.Information("Notification [ERROR] {Sender} {Timeout}: {Message}", Sender, timeout, message);
            }
            catch (Exception ex)
            {
                // Catches failures from the display call or the log write and records them, so the
                // caller is not interrupted.
                Log.Error(ex, "Failed to display message {Message} on screen due to error: {ErrorMessage}",
                    message, ex.Message);
            }
        }

        #endregion

        #region Информация

        /// <summary>
        /// Отображает в iikoFront сообщение с информацией.
        /// </summary>
        /// <param name="operationService"></param>
        /// <param name="message">Текст сообщения.</param>
        /// <param name="timeout">Таймаут отображения сообщения (по-умолчанию 2 секунды).</param>
        public static void AddNotificationMessage(this IOperationService operationService, string message,
            TimeSpan? timeout = null)
        {
            try
            {
                // Same flow as the error helper, but the default display time is 2 seconds.
                timeout = timeout ?? TimeSpan.FromSeconds(2);
                if (operationService == null) return;
                if (string.IsNullOrWhiteSpace(message)) return;
                operationService.AddNotificationMessage(message, Sender, timeout);
                Log.Information("Notification [INFO] {Sender} {Timeout}: {Message}", Sender, timeout, message);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to display message {Message} on screen due to error: {ErrorMessage}",
                    message, ex.Message);
            }
        }

        #endregion

        #region Предупреждение

        /// <summary>
        /// Отображает в iikoFront сообщение с предупреждением.
        /// </summary>
        /// <param name="operationService"></param>
        /// <param name="message">Текст сообщения.</param>
        /// <param name="timeout">Таймаут отображения сообщения (по-умолчанию 4 секунды).</param>
        public static void AddWarningMessage(this IOperationService operationService, string message,
            TimeSpan? timeout = null)
        {
            try
            {
                // Default display time here is 4 seconds; otherwise the flow matches the other two
                // helpers.
                timeout = timeout ?? TimeSpan.FromSeconds(4);
                if (operationService == null) return;
                if (string.IsNullOrWhiteSpace(message)) return;
                operationService.AddWarningMessage(message, Sender, timeout);
                Log.Information("Notification [WARN] {Sender} {Timeout}: {Message}", Sender, timeout, message);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Failed to display message {Message} on screen due to error: {ErrorMessage}",
                    message, ex.Message);
            }
        }

        #endregion
    }
}
