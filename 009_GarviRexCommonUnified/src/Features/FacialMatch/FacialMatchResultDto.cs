/*
 * A facial match outcome: HasErrors is recomputed on each read as true when any message exists,
 * set apart from Succeeded, and throws if ErrorMessages is set to null.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.FacialMatch
{
    public class FacialMatchResultDto
    {
        public List<string> ErrorMessages { get; set; } = new List<string>();

        public bool HasErrors => ErrorMessages.Any();

        public bool Succeeded { get; set; }

        public string ScanResultBlob { get; set; }
    }
}
