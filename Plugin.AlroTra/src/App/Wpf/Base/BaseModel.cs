using System;
using Serilog;

namespace Plugin.AlroTra.App.Wpf.Base
{
    /// <summary>
    /// Базовая модель окна.
    /// </summary>
    internal abstract class BaseModel
    {
        /// <summary>
        /// Runs the operation; a failure is logged and not rethrown, so the window stays open.
        /// </summary>
        protected void RunLoadingOperation(Action operation)
        {
            try
            {
                operation();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Fail operation: {ErrorMessage}", ex.Message);
            }
        }
    }
}
