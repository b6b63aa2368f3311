/*
 * Holds a date and the number of scans counted for it.
 */
using System;

namespace GarviRex.Forms.Features.HealthCard;

public class DailyHealthCardScanState
{
    public DateTime Date { get; set; }

    public int ScanCount { get; set; }
}
