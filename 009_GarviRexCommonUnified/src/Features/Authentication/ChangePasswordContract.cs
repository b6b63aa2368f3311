/*
 * Holds an old password plus a new one and its confirmation.
 */
namespace GarviRex.Common.Unified.Features.Authentication
{
    public class ChangePasswordContract
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public string ConfirmPassword { get; set; }
    }
}
