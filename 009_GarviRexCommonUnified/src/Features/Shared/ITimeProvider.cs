using System;

namespace GarviRex.Common.Unified.Features.Shared
{
    /// <summary>
    /// Gives the current time in UTC as a DateTimeOffset.
    /// </summary>
    public interface ITimeProvider
    {
        DateTimeOffset UtcNow { get; }
    }
}
