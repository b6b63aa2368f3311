/*
 * Implements the analytics logger interface with methods that do nothing, giving Logger an
 * analytics sink that discards every call.
 */
using System.Collections.Generic;

namespace GarviRex.Forms.Logging
{
    public class EmptyAnalyticsLogger : IAnalyticsLogger
    {
        public void IdentifyUser(string username)
        {
        }

        public void LogEvent(string item)
        {
        }

        public void LogEvent(string item, string key, string value)
        {
        }

        public void LogEvent(string item, IDictionary<string, string> variables)
        {
        }

        public void Logout()
        {
        }

        public void SetScreen(string screenName)
        {
        }
    }
}
