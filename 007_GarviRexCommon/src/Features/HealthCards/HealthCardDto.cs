/*
 * Result of a health card lookup: credential strings, an optional response type and an error
 * message.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Features.HealthCards
{
    public class HealthCardDto
    {
        public List<string> VerifiableCredential { get; set; }

        public SearchHealthCardResponseType? ResponseType { get; set; }

        public string ErrorMessage { get; set; }
    }
}
