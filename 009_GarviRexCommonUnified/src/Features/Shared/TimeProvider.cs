/*
 * ITimeProvider backed by the system clock, read in UTC on every access.
 */
using System;

namespace GarviRex.Common.Unified.Features.Shared
{
	public class TimeProvider : ITimeProvider
    {
		public DateTimeOffset UtcNow => DateTimeOffset.UtcNow;
    }
}
