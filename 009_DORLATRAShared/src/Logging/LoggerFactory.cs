using Serilog;
using Serilog.Events;

namespace DORLATRA.Shared.Logging
{
    /// <summary>
    /// Builds the application logger: one text file, a new file per day, the last 10 kept.
    /// </summary>
    public class LoggerFactory
    {
        public ILogger CreateLogger(string logFileName, LogEventLevel minimumLevel)
        {
            return new LoggerConfiguration()
                .MinimumLevel.Is(minimumLevel)
                .WriteTo.File(logFileName, rollingInterval: RollingInterval.Day, retainedFileCountLimit: 10,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}")
                .CreateLogger();
        }
    }
}
