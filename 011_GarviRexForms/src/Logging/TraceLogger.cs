/*
 * Writes each logger call to System.Diagnostics.Trace: messages, errors and exceptions as given,
 * users as "User: name", and a fixed "Logout" line. Every properties dictionary is ignored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace GarviRex.Forms.Logging
{
    public class TraceLogger : ILogger
    {
        public void Log(string message, IDictionary<string, string> properties = null)
        {
            Trace.WriteLine(message);
        }

        public void LogError(string message, IDictionary<string, string> properties = null)
        {
            Trace.WriteLine(message);
        }

        public void LogException(Exception e, IDictionary<string, string> properties = null)
        {
            Trace.WriteLine(e);
        }

        public void IdentifyUser(string username)
        {
            Trace.WriteLine($"User: {username}");
        }

        public void Logout()
        {
            Trace.WriteLine("Logout");
        }
    }
}
