/*
 * Wraps parse failures so the message carries the text, the nesting path from SimpleFrameStack,
 * and the inner exception's message and stack trace.
 */
using System;

namespace Common.Cbor.Helpers
{
    public class CborException : Exception
    {
        internal CborException(string message, SimpleFrameStack? simpleFrameHelper, Exception exception)
            : base(GetMessage(message, simpleFrameHelper, exception), exception)
        {
        }

        static string GetMessage(string message, SimpleFrameStack? simpleFrameStack, Exception? exception)
        {
            return
                $"{message}{Environment.NewLine}Parse Stack:{Environment.NewLine}{simpleFrameStack}{Environment.NewLine}{exception?.Message}{Environment.NewLine}{exception?.StackTrace}";
        }

        /// <summary>
        /// Returns only Message, which already holds the parse path and the inner details.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }
    }
}
