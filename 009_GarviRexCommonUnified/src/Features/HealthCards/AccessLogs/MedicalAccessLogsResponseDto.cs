/*
 * One access log entry: a type string, a timestamp with offset and a success flag, plus five
 * STC-prefixed strings for error code, error list, query status, user message and state registry
 * id.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards.AccessLogs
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
