using System;

namespace GarviRex.Forms.Features.Mdl.Models
{
    /// <summary>
    /// Start and length of a countdown; see TimerStateExtensions.
    /// </summary>
    public class TimerState
    {
        public DateTime StartDateTimeUtc { get; set; }
        public int LengthInMilliseconds { get; set; }
    }
}
