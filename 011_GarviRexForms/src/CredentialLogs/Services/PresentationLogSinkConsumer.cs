/*
 * Captures the log events written during one credential sharing and saves them as a single
 * share-type credential log. With full diagnostics on, the constructor installs a fresh queue as
 * the static sink's buffer. DisposeAsync detaches that buffer, renders each queued event as a line
 * and writes one record through the repository. Capture therefore spans construction to disposal,
 * and with diagnostics off nothing is queued or saved.
 */
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.CredentialLogs.Domain;
using GarviRex.Forms.PresentationLogs.Domain;
using Common.Iso18013.Util;
using Serilog;
using Serilog.Events;
using System;
using System.Collections.Concurrent;
using System.Text;
using System.Threading.Tasks;

namespace GarviRex.Forms.CredentialLogs.Services
{
    public class PresentationLogSinkConsumer : IAsyncDisposable
    {
        private readonly GarviRex.Common.Unified.Features.Credentials.CredentialType credentialType;
        private readonly ICredentialLogRepository credentialLogRepository;
        private readonly ConcurrentQueue<LogEvent> buffer;

        public PresentationLogSinkConsumer(CredentialType credentialType, ICredentialLogRepository credentialLogRepository)
        {
            this.credentialType = credentialType;
            this.credentialLogRepository = credentialLogRepository;

            // The null-conditional check treats missing diagnostic settings as off, which leaves
            // buffer null.
            if (GarviRex.Forms.Configuration.App.DiagnosticLogs?.FullDiagnostics == true)
            {
                buffer = new ConcurrentQueue<LogEvent>();
                StaticQueueSink.Buffer = buffer;
            }
        }

        public async ValueTask DisposeAsync()
        {
            try
            {
                if (buffer == null)
                {
                    return;
                }

                StaticQueueSink.Buffer = null;

                var sb = new StringBuilder();
                DateTimeOffset? start = null;
                foreach (var logEvent in buffer)
                {
                    // The first event's timestamp becomes the record's Occured time. With an empty
                    // queue the record is still saved, with empty Details and the current time.
                    if (start == null)
                    {
                        start = logEvent.Timestamp;
                    }

                    // Each line reads like "[INF <timestamp>] message", with the timestamp in the
                    // "O" round-trip format including its offset.
                    sb.Append("[");
                    sb.Append(GetLevel(logEvent));
                    sb.Append(" ");
                    sb.Append(logEvent.Timestamp.ToString("O"));
                    sb.Append("] ");

                    // An event carrying an exception is written as the exception's full text
                    // instead of its rendered message.
                    if (logEvent.Exception != null)
                    {
                        sb.AppendLine(logEvent.Exception.ToString());
                    }
                    else
                    {
                        sb.AppendLine(logEvent.RenderMessage());
                    }
                }

                await this.credentialLogRepository
                    .Create(new CredentialLog
                    {
                        CredentialType = credentialType,
                        Occured = start.HasValue ? start.Value : DateTimeOffset.Now,
                        Details = sb.ToString(),
                        LogType = LogType.Share,
                        Summary = "You shared your credential with someone else"
                    });
            }
            catch (Exception ex)
            {
                // Any failure while formatting or saving is logged and swallowed, so disposal does
                // not rethrow it.
                Log.Error(ex, nameof(PresentationLogSinkConsumer));
            }
        }

        private static object GetLevel(LogEvent line)
        {
            // Serilog levels map to three-letter tags; any other value falls back to the enum's
            // name.
            return line.Level switch
            {
                LogEventLevel.Debug => "DBG",
                LogEventLevel.Verbose => "VRB",
                LogEventLevel.Information => "INF",
                LogEventLevel.Warning => "WRN",
                LogEventLevel.Error => "ERR",
                LogEventLevel.Fatal => "FTL",
                _ => line.Level.ToString("G"),
            };
        }
    }
}
