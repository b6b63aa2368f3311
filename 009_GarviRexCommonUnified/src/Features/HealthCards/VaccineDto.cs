/*
 * Describes one administered vaccine, with its name, lot number, location, date and code all held
 * as text.
 */
namespace GarviRex.Common.Unified.Features.HealthCards
{
    public class VaccineDto
    {
        public string Name { get; set; }

        public string LotNumber { get; set; }

        public string Location { get; set; }

        public string Date { get; set; }

        public string Code { get; set; }
    }
}
