/*
 * String constants for Mdl share progress and outcomes, each value matching its constant's name.
 */
namespace GarviRex.Forms.Features.Mdl.Models
{
    public static class MdlShareState
    {
        public const string Ready = "Ready";
        public const string Failure = "Failure";
        public const string Success = "Success";
        public const string InProgress = "InProgress";
    }
}
