/*
 * Defines analytics events, with or without key/value data, screen tracking and user identity.
 */
using System.Collections.Generic;

namespace GarviRex.Forms.Logging
{
    public interface IAnalyticsLogger
    {
        void LogEvent(string item);
        void LogEvent(string item, string key, string value);
        void LogEvent(string item, IDictionary<string, string> variables);
        void SetScreen(string screenName);
        void IdentifyUser(string username);
        void Logout();
    }
}
