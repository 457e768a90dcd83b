using System;
using Serilog;

namespace DORLATRA.Shared.Logging
{
    /// <summary>
    /// Static access to the application logger for code that has no logger of its own. Until
    /// SetLogger is called the messages go to Serilog's silent default logger.
    /// </summary>
    public static class Logger
    {
        private static ILogger _logger = Serilog.Core.Logger.None;

        public static void SetLogger(ILogger logger)
        {
            _logger = logger ?? Serilog.Core.Logger.None;
        }

        public static void Information(string message)
        {
            _logger.Information("{Message:l}", message);
        }

        public static void Warning(string message)
        {
            _logger.Warning("{Message:l}", message);
        }

        public static void Error(string message)
        {
            _logger.Error("{Message:l}", message);
        }

        public static void Exception(Exception exception)
        {
            _logger.Error(exception, "{Message:l}", exception?.Message);
        }
    }
}
