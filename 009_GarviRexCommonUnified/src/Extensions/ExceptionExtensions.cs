/*
 * Sends an exception to Application Insights through a new TelemetryClient on each call, with no
 * custom properties or metrics.
 */
using System;
using System.Collections.Generic;
using Microsoft.ApplicationInsights;

namespace GarviRex.Common.Unified.Extensions
{
    public static class ExceptionExtensions
    {
        public static void LogException(this Exception ex)
        {
            var telemetryClient = new TelemetryClient();
            telemetryClient.TrackException(ex, (IDictionary<string, string>)null, (IDictionary<string, double>)null);
        }
    }
}
