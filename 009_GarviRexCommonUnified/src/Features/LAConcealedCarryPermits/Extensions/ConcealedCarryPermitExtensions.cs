/*
 * Decides what happens to a permit based on its shorthand status. IsProvisionable approves seven
 * statuses. RemoveOnUpdate keeps those seven plus Canceled. Canceled is therefore neither
 * provisionable nor removed.
 */
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Extensions
{
    public static class ConcealedCarryPermitExtensions
    {
        public static bool IsProvisionable(this ConcealedCarryPermitDto dto)
        {
	        // Any status not listed here, including empty or null, falls through to false. An
	        // empty status is what GetShorthand returns for unrecognized input.
	        switch (dto.PermitStatus)
	        {
		        case ConcealedCarryPermitStatus.CardPrinted:
		        case ConcealedCarryPermitStatus.Valid:
		        case ConcealedCarryPermitStatus.Approved:
		        case ConcealedCarryPermitStatus.Reinstated:
		        case ConcealedCarryPermitStatus.Suspended:
		        case ConcealedCarryPermitStatus.Revoked:
		        case ConcealedCarryPermitStatus.Expired:
			        return true;
	        }

	        return false;
        }

        public static bool RemoveOnUpdate(this ConcealedCarryPermitDto dto)
        {
	        // This method is the inverse of the check above, with Canceled added. For example,
	        // "Denied" or an empty status returns true, while "Canceled" returns false.
	        switch (dto.PermitStatus)
	        {
		        case ConcealedCarryPermitStatus.CardPrinted:
		        case ConcealedCarryPermitStatus.Approved:
		        case ConcealedCarryPermitStatus.Reinstated:
		        case ConcealedCarryPermitStatus.Valid:
		        case ConcealedCarryPermitStatus.Suspended:
		        case ConcealedCarryPermitStatus.Revoked:
		        case ConcealedCarryPermitStatus.Expired:
		        case ConcealedCarryPermitStatus.Canceled:
			        return false;
	        }

	        return true;
        }
    }
}
