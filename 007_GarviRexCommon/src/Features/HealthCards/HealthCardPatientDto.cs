/*
 * Adds patient details; Token is the first credential, or null when there is none.
 */
using System.Linq;

namespace GarviRex.Common.Features.HealthCards
{
    public class HealthCardPatientDto : HealthCardDto
    {
        public VaccinePatientDto Patient { get; set; }

        public string Token => VerifiableCredential?.FirstOrDefault();
    }
}
