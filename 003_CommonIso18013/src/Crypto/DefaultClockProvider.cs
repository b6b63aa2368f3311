using System;
namespace Common.Iso18013.Crypto
{
    /// <summary>
    /// A default implementation of <see cref="IClockProvider"/> that utilizes the system clock.
    /// </summary>
    public class DefaultClockProvider : IClockProvider
    {
        /// <summary>
        /// Local time with its offset, reachable only through an IClockProvider reference.
        /// </summary>
        DateTimeOffset IClockProvider.Now => DateTimeOffset.Now;
    }
}
