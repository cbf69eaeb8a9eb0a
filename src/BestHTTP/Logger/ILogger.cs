using System;

namespace BestHTTP.Logger
{
    /// <summary>
    /// Plugin wide log severity threshold.
    /// </summary>
    public enum Loglevels
    {
        /// <summary>
        /// This is the lowest Loglevel. The plugin won't filter out any log messages.
        /// </summary>
        All = 0,

        /// <summary>
        /// The plugin won't log anything below the Information severity.
        /// </summary>
        Information,

        /// <summary>
        /// The plugin won't log anything below the Warning severity.
        /// </summary>
        Warning,

        /// <summary>
        /// The plugin won't log anything below the Error severity.
        /// </summary>
        Error,

        /// <summary>
        /// The plugin won't log anything below the Exception severity.
        /// </summary>
        Exception,

        /// <summary>
        /// The plugin won't log anything.
        /// </summary>
        None
    }

    /// <summary>
    /// Log sink used across the plugin. Calls below Level are dropped.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Gets or sets the current log threshold. A message with lower severity than the threshold will be filtered by the plugin.
        /// </summary>
        Loglevels Level { get; set; }

        /// <summary>
        /// Gets or sets Verbose message format string.
        /// </summary>
        string FormatVerbose { get; set; }

        /// <summary>
        /// Gets or sets Information message format string.
        /// </summary>
        string FormatInfo { get; set; }

        /// <summary>
        /// Gets or sets Warning message format string.
        /// </summary>
        string FormatWarn { get; set; }
        
        /// <summary>
        /// Gets or sets Error message format string.
        /// </summary>
        string FormatErr { get; set; }

        /// <summary>
        /// Gets or sets Exception message format string.
        /// </summary>
        string FormatEx { get; set; }

        /// <summary>
        /// division names the subsystem that logs the message, and it is the first argument of
        /// every method.
        /// </summary>
        void Verbose(string division, string verb);
        void Information(string division, string info);
        void Warning(string division, string warn);
        void Error(string division, string err);
        /// <summary>
        /// Exception takes the exception object along with the message text.
        /// </summary>
        void Exception(string division, string msg, Exception ex);
    }
}
