/*
 * Hides the current time, with its offset, behind an interface.
 */
using System;

namespace Common.Iso18013.Crypto
{
    public interface IClockProvider
    {
        DateTimeOffset Now { get; }
    }
}
