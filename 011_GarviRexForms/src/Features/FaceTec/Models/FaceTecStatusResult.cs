/*
 * Pairs a version string with the facial scan service status.
 */
using GarviRex.Forms.Features.FaceTec.Constants;

namespace GarviRex.Forms.Features.FaceTec.Models
{
    public class FaceTecStatusResult
    {
        public string Version { get; set; }
        public FaceTecStatus Status { get; set; }
    }
}
