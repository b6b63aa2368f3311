/*
 * Reports the enrollment check outcome as a single Succeeded flag.
 */
namespace GarviRex.Common.Unified.Features.FacialMatch
{
    public class FacialEnrollmentStatusResponseDto
    {
        public bool Succeeded { get; set; }
    }
}
