/*
 * Maps Medicaid card search outcomes to user-facing messages, and service error codes to outcome
 * types. GetTypeFromErrorCode turns a returned code into a CredentialSearchResultType.
 * GetMessageFromType turns that type into text and falls back to Error. RequiresDisassociation
 * flags the not-found outcomes. The messages contain HTML tags, so they expect a renderer that
 * interprets markup.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Credentials;

namespace GarviRex.Common.Unified.Features.TelvaNex.Constants
{
	public static class SearchMedicaidCardResponseMessageHelper
	{
		public const string Error = "There was an error provisioning this Medicaid Health Plan Card.";
		/// <summary>
		/// IntegrationError maps to this text, and error code 500 yields IntegrationError.
		/// </summary>
		public const string ErrorOnEAService = "An unexpected error occurred and we are unable to complete your request.<br/><br/>Please make sure your information is correct and try again later.";
		public static string Found = "Your Medicaid Health Plan Card was located.";
		public static string NotFound = "Your Dorneto Medicaid health plan card could not be located at this time.<br/><br/>You can contact Dorneto Medicaid at 1-800-555-0199 or contact your Medicaid health plan.";

		public static string AlreadyExists =
			"This person's Medicaid health plan card already exists on your account.<br/><br/>You can locate the Medicaid health plan card on the GarviRex home screen.";

		public static string NotIntegrated =
			"<b>UNDER CONSTRUCTION</b><br/>Your Medicaid health plan card was successfully located, but it is not currently available in GarviRex.<br/>Our team is working to add support for all Medicaid health plans soon.";

		public static string TimeoutMessage =
			"An unexpected timeout occurred and we are unable to complete your request.<br/><br/>Please make sure your information is correct and enter it again or try your request later.";

		public static string Unavailable =
			"The Medicaid health plan card service is currently unavailable.<br/><br/>Please try again later or contact Dorneto Medicaid at 1-800-555-0199 or contact your Medicaid health plan.";

		public static string NotInHousehold =
			"This Medicaid health plan card could not be added. The information provided does not match a member of your household. Please check your information and try again.<br/><br/>You can contact Dorneto Medicaid at 1-800-555-0199 or contact your Medicaid health plan.";

		/// <summary>
		/// These are string codes compared after trimming. They are static fields, so they must
		/// stay above ResponseErrorCodes, which copies their values at initialization.
		/// </summary>
		public static string GeneralCode = "500";
		public static string TimeoutCode = "504";
		public static string EAUnavailableCode = "601";
		public static string EAProcessErrorCode = "602";
		public static string MaximusUnavailableCode = "603";
		public static string MCOEndpointUnavailableCode = "604";
		public static string NotIntegratedCode = "605";
		public static string MaximusNotFoundCode = "606";
		public static string DependentNotFoundCode = "607";

		/// <summary>
		/// DependentNotFound shows the NotInHousehold text. Types absent here, such as any result
		/// type not listed, get the generic Error text.
		/// </summary>
		private static readonly Dictionary<CredentialSearchResultType, string> Responses = new Dictionary<CredentialSearchResultType, string>
		{
			{ CredentialSearchResultType.Found, Found },
			{ CredentialSearchResultType.Error, Error },
			{ CredentialSearchResultType.NotFound, NotFound },
			{ CredentialSearchResultType.DependentNotFound, NotInHousehold },
			{ CredentialSearchResultType.AlreadyExists, AlreadyExists },
			{ CredentialSearchResultType.NotIntegrated, NotIntegrated },
			{ CredentialSearchResultType.Timeout, TimeoutMessage },
			{ CredentialSearchResultType.Unavailable, Unavailable },
			{ CredentialSearchResultType.IntegrationError, ErrorOnEAService }
		};

		/// <summary>
		/// Four codes collapse to Unavailable: 601, 602, 603 and 604. For example, " 606 " trims to
		/// "606", which maps to NotFound.
		/// </summary>
		private static readonly Dictionary<string, CredentialSearchResultType> ResponseErrorCodes = new Dictionary<string, CredentialSearchResultType>
		{
			{ GeneralCode, CredentialSearchResultType.IntegrationError },
			{ TimeoutCode, CredentialSearchResultType.Timeout },
			{ EAUnavailableCode, CredentialSearchResultType.Unavailable },
			{ MCOEndpointUnavailableCode, CredentialSearchResultType.Unavailable },
			{ MaximusUnavailableCode, CredentialSearchResultType.Unavailable },
			{ NotIntegratedCode, CredentialSearchResultType.NotIntegrated },
			{ MaximusNotFoundCode, CredentialSearchResultType.NotFound },
			{ DependentNotFoundCode, CredentialSearchResultType.DependentNotFound },
			{ EAProcessErrorCode, CredentialSearchResultType.Unavailable }
		};

		public static string GetMessageFromType(CredentialSearchResultType type)
		{
			// The lookup never throws for an unmapped type; it returns the Error text.
			return !Responses.TryGetValue(type, out var value) ? Error : value;
		}

		public static CredentialSearchResultType GetTypeFromErrorCode(string errorCode)
		{
			// The code is trimmed before lookup, so a null code throws. An unknown code such as
			// "999" yields CredentialSearchResultType.Error.
			return !ResponseErrorCodes.TryGetValue(errorCode.Trim(), out var value) ? CredentialSearchResultType.Error : value;
		}

		public static bool RequiresDisassociation(this CredentialSearchResultType credentialSearchResultType)
		{
			// This is true only for NotFound and DependentNotFound. For example, code 607 leads to
			// DependentNotFound and therefore to true.
			return credentialSearchResultType is CredentialSearchResultType.NotFound or CredentialSearchResultType.DependentNotFound;
		}
	}
}
