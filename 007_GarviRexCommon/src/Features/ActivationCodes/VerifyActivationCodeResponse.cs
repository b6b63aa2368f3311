/*
 * Reply to an activation-code check, holding the code's id and its status, which is an enum from
 * the Authentication feature.
 */
using GarviRex.Common.Features.Authentication;

namespace GarviRex.Common.Features.ActivationCodes;

public class VerifyActivationCodeResponse
{
    public int ActivationCodeId { get; set; }

    public ActivationCodeStatus VerifyActivationCodeStatus { get; set; }
}
