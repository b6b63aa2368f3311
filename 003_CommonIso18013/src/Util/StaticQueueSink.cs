using System.Collections.Concurrent;
using Serilog.Core;
using Serilog.Events;

namespace Common.Iso18013.Util;

/// <summary>
/// Simple sink to wrap Serilog Logging.
/// </summary>
public class StaticQueueSink : ILogEventSink
{
    /// <summary>
    /// The global buffer that log events are queued to.
    /// </summary>
    public static ConcurrentQueue<LogEvent>? Buffer;

    public void Emit(LogEvent logEvent)
    {
        // Events are dropped silently while Buffer is null, so set it before logging starts.
        Buffer?.Enqueue(logEvent);
    }
}
