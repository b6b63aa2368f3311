/*
 * Normalizes raw permit status text from the state source into display shorthands. The Raw
 * constants are upper-case keys, and the plain constants are the output values. GetShorthand
 * upper-cases its input and looks it up, so the match ignores case. Some shorthands, such as
 * Approved and Reinstated, are never produced by this lookup.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers
{
	public static class ConcealedCarryPermitStatus
	{
		/// <summary>
		/// These values are compared in ConcealedCarryPermitExtensions, so changing one changes
		/// which permits are provisionable.
		/// </summary>
		public const string Valid = "Valid";
		public const string Approved = "Approved";
		public const string Reinstated = "Reinstated";
		public const string Suspended = "Suspended";
		public const string Revoked = "Revoked";
		public const string Canceled = "Canceled";
		public const string Expired = "Expired";
		public const string Deceased = "Deceased";
		public const string MovedOutOfState = "Moved Out of State";
		public const string Removed = "Removed";
		public const string Withdrawn = "Withdrawn";
		public const string Abandoned = "Abandoned";
		public const string CardPrinted = "Card Printed";
		public const string Incomplete = "Incomplete";
		public const string PendingAcceptance = "Pending Acceptance";
		public const string PendingPayment = "Pending Payment";
		public const string PendingReview = "Pending Review";
		public const string Rejected = "Rejected";
		public const string Denied = "Denied";
		public const string Void = "Void";
		public const string AddressChange = "Address Change";
		public const string Held = "Held";
		public const string Unknown = "Unknown";

		/// <summary>
		/// The keys must be upper case, because GetShorthand upper-cases its input before lookup.
		/// </summary>
		public const string RawApproved = "APPROVED";
		public const string RawReinstated = "REINSTATED";
		public const string RawSuspended = "SUSPENDED";
		public const string RawRevoked = "REVOKED";
		public const string RawCanceled = "CANCELED";
		public const string RawExpired = "EXPIRED";
		public const string RawDeceased = "DECEASED";
		public const string RawMovedOutOfState = "MOVED-OUT-OF-STATE";
		public const string RawRemoved = "REMOVED";
		public const string RawWithdrawn = "WITHDRAWN";
		public const string RawAbandoned = "ABANDONED";
		public const string RawCardPrinted = "CARD PRINTED";
		public const string RawIncomplete = "INCOMPLETE";
		public const string RawPendingAcceptance = "PENDING ACCEPTANCE";
		public const string RawPendingPayment = "PENDING PAYMENT";
		public const string RawPendingReview = "PENDING REVIEW";
		public const string RawRejected = "REJECTED";
		public const string RawDenied = "DENIED";
		public const string RawVoid = "VOID";
		public const string RawAddressChange = "ADDRESS CHANGE";
		public const string RawHeld = "HELD";
		public const string RawUnknown = "UNKNOWN";

		/// <summary>
		/// Both RawApproved and RawReinstated map to Valid, so a normalized status never reads
		/// "Approved" or "Reinstated". There is no raw key for "VALID", so an input of "Valid"
		/// normalizes to an empty string.
		/// </summary>
		private static readonly Dictionary<string, string> dictionary = new Dictionary<string, string>
		{
			{ RawApproved, Valid },
			{ RawReinstated, Valid },
			{ RawSuspended, Suspended },
			{ RawRevoked, Revoked },
			{ RawCanceled, Canceled },
			{ RawExpired, Expired },
			{ RawDeceased, Deceased },
			{ RawMovedOutOfState, MovedOutOfState },
			{ RawRemoved, Removed },
			{ RawWithdrawn, Withdrawn },
			{ RawAbandoned, Abandoned },
			{ RawCardPrinted, CardPrinted },
			{ RawIncomplete, Incomplete },
			{ RawPendingAcceptance, PendingAcceptance },
			{ RawPendingPayment, PendingPayment },
			{ RawPendingReview, PendingReview },
			{ RawRejected, Rejected },
			{ RawDenied, Denied },
			{ RawVoid, Void },
			{ RawAddressChange, AddressChange },
			{ RawHeld, Held },
			{ RawUnknown, Unknown }
		};

		public static string GetShorthand(string value)
		{
			// A null value becomes an empty key, which has no entry. For example, "Card Printed"
			// upper-cases to "CARD PRINTED" and yields "Card Printed".
			dictionary.TryGetValue(value?.ToUpper() ?? string.Empty, out var shorthand);
			// An unmatched key leaves shorthand null, so the method returns an empty string, never
			// null.
			return shorthand ?? string.Empty;
		}
	}
}
