/*
 * Defines log and error reporting with optional string properties, plus user identification and
 * logout.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Forms.Logging
{
    public interface ILogger
    {
        void Log(string message, IDictionary<string, string> properties = null);
        void LogError(string message, IDictionary<string, string> properties = null);
        void LogException(Exception e, IDictionary<string, string> properties = null);
        void IdentifyUser(string username);
        void Logout();
    }
}
