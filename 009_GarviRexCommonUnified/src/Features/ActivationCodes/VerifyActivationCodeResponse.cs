/*
 * Reports the outcome of checking an activation code: its numeric id and an ActivationCodeStatus
 * value.
 */
using GarviRex.Common.Unified.Features.Authentication;
using GarviRex.Common.Unified.Features.Users;

namespace GarviRex.Common.Unified.Features.ActivationCodes
{
    public class VerifyActivationCodeResponse
    {
        public int ActivationCodeId { get; set; }
        public ActivationCodeStatus VerifyActivationCodeStatus { get; set; }
    }
}
