/*
 * Outcome of a facial match: a session status plus error messages, starting as an empty list.
 */
using GarviRex.Forms.Features.FaceTec.Constants;
using System.Collections.Generic;

namespace GarviRex.Forms.Features.FaceTec.Models
{
    public class FaceTecFacialMatchResult
    {
        public FaceTecScanSessionStatus Status { get; set; }
        public List<string> ErrorMessages { get; set; } = new List<string>();
    }
}
