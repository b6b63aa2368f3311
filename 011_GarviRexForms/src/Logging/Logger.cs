/*
 * Sends messages and errors to App Center Analytics and exceptions to App Center Crashes. It
 * forwards messages, user identity and logout to the injected analytics logger.
 */
using System;
using System.Collections.Generic;
using GarviRex.Forms.Extensions;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Refit;

namespace GarviRex.Forms.Logging
{
    public class Logger : ILogger
    {
        private readonly IAnalyticsLogger analyticsLogger;

        public Logger(
            IAnalyticsLogger analyticsLogger)
        {
            this.analyticsLogger = analyticsLogger;
        }

        public void Log(string message, IDictionary<string, string> properties = null)
        {
            Analytics.TrackEvent($"Message: {message}", properties);
            analyticsLogger.LogEvent(message, properties);
        }

        public void LogError(string message, IDictionary<string, string> properties = null)
        {
            // Errors go only to App Center, with an "Error: " prefix; the analytics logger is not
            // called.
            Analytics.TrackEvent($"Error: {message}", properties);
        }

        public void LogException(Exception e, IDictionary<string, string> properties = null)
        {
            // For a Refit ApiException, the response body is added under "Content" and the
            // innermost exception is reported, so the crash record shows the root cause.
            if (e is ApiException exception)
            {
                properties.AddOrInitialize("Content", exception.Content);
                e = e.FindInnermostException();
            }

            Crashes.TrackError(e, properties);
        }

        public void IdentifyUser(string username)
        {
            analyticsLogger.IdentifyUser(username);
        }

        public void Logout()
        {
            analyticsLogger.Logout();
        }
    }
}
