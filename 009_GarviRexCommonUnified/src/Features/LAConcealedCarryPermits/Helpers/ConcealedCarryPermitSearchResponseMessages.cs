/*
 * Maps each permit search response type to user-facing text. Found and NotFound are mutable static
 * fields, while the rest are constants. The Responses dictionary copies their values when the
 * class initializes.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers
{
    public static class ConcealedCarryPermitSearchResponseMessages
    {
	    /// <summary>
	    /// Static fields initialize in textual order. These must stay above Responses, or it would
	    /// capture null. Later reassignment does not update the dictionary.
	    /// </summary>
	    public static string Found = "Your Concealed Handgun Permit was located.";
		public static string NotFound = "Unable to locate your Concealed Handgun Permit. Please verify that the Driver's License Number / State ID on your permit matches the number on your Driver's License / State ID card.";
		public const string Duplicate = "This Concealed Handgun Permit has already been added to your account.";
		public const string PortraitNotFound = "Your Concealed Handgun information was found, but an associated portrait image could not be located. Please contact support for further assistance.";
		public const string Error = "There was an error provisioning this Concealed Handgun Permit.";
		public const string InvalidStatus = "Your Concealed Handgun has an invalid status. Please contact support for further assistance.";

		private static readonly Dictionary<ConcealedCarryPermitSearchResponseType, string> Responses = new Dictionary<ConcealedCarryPermitSearchResponseType, string>
		{
			{ ConcealedCarryPermitSearchResponseType.Found, Found },
			{ ConcealedCarryPermitSearchResponseType.Error, Error },
			{ ConcealedCarryPermitSearchResponseType.NotFound, NotFound },
			{ ConcealedCarryPermitSearchResponseType.Duplicate, Duplicate },
			{ ConcealedCarryPermitSearchResponseType.PortraitNotFound, PortraitNotFound },
			{ ConcealedCarryPermitSearchResponseType.InvalidStatus, InvalidStatus }
		};

		public static string GetMessageFromType(ConcealedCarryPermitSearchResponseType type)
		{
			// The indexer throws KeyNotFoundException for any type missing from Responses, and
			// SetSearchResult passes that exception on.
			return Responses[type];
		}
	}
}
