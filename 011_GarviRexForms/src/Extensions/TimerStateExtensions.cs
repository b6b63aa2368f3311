using System;
using GarviRex.Forms.Features.Mdl.Models;

namespace GarviRex.Forms.Extensions;

public static class TimerStateExtensions
{
    /// <summary>
    /// The colon must be escaped in TimeSpan custom formats. Hours are not shown, so 1h 02m 05s
    /// renders as "02:05".
    /// </summary>
    public const string MinutesSecondFormat = @"mm\:ss";

    /// <summary>
    /// Calculates the remaining time until the end of the timer.
    /// </summary>
    public static TimeSpan GetRemainingTimeSpan(this TimerState timerState)
    {
        // End time is start plus length, e.g. 12:00:00 + 120000 ms = 12:02:00 UTC.
        var endTimeOfSession = timerState.StartDateTimeUtc.AddMilliseconds(timerState.LengthInMilliseconds);
           
        return endTimeOfSession.Subtract(DateTime.UtcNow);
    }

    /// <summary>
    /// Calculates the remaining milliseconds and returns it as a string (format 00:00) and a progress (value between 0 and 1).
    /// </summary>
    public static (string TimeAsString, double Progress) GetRemainingTimeStringAndProgress(this TimerState state)
    {
        var timeSpan = state.GetRemainingTimeSpan();

        var remaining = timeSpan.ToString(MinutesSecondFormat);
        // Fraction of the timer left: 30000 of 120000 ms remaining gives 0.25. It goes negative
        // after the end, and the custom-format string shows no minus sign.
        var progress = timeSpan.TotalMilliseconds / state.LengthInMilliseconds;
        return (remaining, progress);
    }
}
