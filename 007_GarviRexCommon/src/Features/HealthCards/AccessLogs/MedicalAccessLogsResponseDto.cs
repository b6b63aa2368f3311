/*
 * Describes one medical access log entry: its type, time and success flag, plus the STC error,
 * status, message and registry id strings that come with it.
 */
using System;
namespace GarviRex.Common.Features.HealthCards.AccessLogs
{
    public class MedicalAccessLogsResponseDto
    {
        public string Type { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        public bool Success { get; set; }

        public string STCErrorCode { get; set; }

        public string STCErrorList { get; set; }

        public string STCQueryStatus { get; set; }

        public string STCUserMessage { get; set; }

        public string STCStateRegistryId { get; set; }
    }
}
