/*
 * Carries only an effective date, as a DateTimeOffset that keeps its offset.
 */
using System;

namespace GarviRex.Common.Unified.Features.HealthCards.CovidSearch
{
    public class VaccineDataDto
    {
        public DateTimeOffset EffectiveDate { get; set; }
    }
}
