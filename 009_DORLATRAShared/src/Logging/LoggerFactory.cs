using Serilog;
using Serilog.Events;

namespace DORLATRA.Shared.Logging
{
    /// <summary>
    /// Builds the application logger: one text file under the given name; past 10 MB it goes on in
    /// numbered files beside it, the last 5 kept.
    /// </summary>
    public class LoggerFactory
    {
        public ILogger CreateLogger(string logFileName, LogEventLevel minimumLevel)
        {
            return new LoggerConfiguration()
                .MinimumLevel.Is(minimumLevel)
                .WriteTo.File(logFileName, fileSizeLimitBytes: 10 * 1024 * 1024, rollOnFileSizeLimit: true, retainedFileCountLimit: 5,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff} [{Level:u3}] {Message:lj}{NewLine}{Exception}")
                .CreateLogger();
        }
    }
}
