/*
 * Follows InnerException links recursively and returns the deepest exception, or null when given
 * null.
 */
using System;
using System.Runtime.CompilerServices;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.Extensions
{
    public static class ExceptionExtensions
    {
        public static Exception FindInnermostException(this Exception exception)
        {
            if (exception?.InnerException == null)
            {
                // An exception with no inner exception returns itself.
                return exception;
            }

            return exception.InnerException.FindInnermostException();
        }
    }
}
