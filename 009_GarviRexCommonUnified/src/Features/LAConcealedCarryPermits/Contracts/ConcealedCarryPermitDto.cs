/*
 * A Louisiana concealed handgun permit credential that also carries the search outcome it came
 * from. Permit, identity, physical and address fields sit beside SearchResponseType and
 * SearchResponseMessage, and Type fixes the credential kind. SetSearchResult builds a result-only
 * instance. It fills in the message from ConcealedCarryPermitSearchResponseMessages when none is
 * given.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts
{
	public class ConcealedCarryPermitDto : ICredentialSearchResponse<ConcealedCarryPermitSearchResponseType>
	{
		public Guid? ReferenceId { get; set; }
		public string Number { get; set; }
		public Ownership Ownership { get; set; }
		public string DriversLicenseNumber { get; set; }
		public string PermitNumber { get; set; }
		public string PermitType { get; set; }
		public string PermitStatus { get; set; }
		public string FirstName { get; set; }
		public string MiddleName { get; set; }
		public string LastName { get; set; }
		public string HeightFt { get; set; }
		public string HeightIn { get; set; }
		public string Weight { get; set; }
		public string EyeColor { get; set; }
		public string HairColor { get; set; }
		public string Sex { get; set; }
		public string Street { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string ZipCode { get; set; }
		public string PortraitImage { get; set; }
		public DateTime DateOfBirth { get; set; }
		public DateTime IssueDate { get; set; }
		public DateTime ExpirationDate { get; set; }
		public DateTimeOffset? UpdatedDateUtc { get; set; }

		public string SearchResponseMessage { get; set; }
		public ConcealedCarryPermitSearchResponseType SearchResponseType { get; set; }
		/// <summary>
		/// The initializer runs for every new instance, including the one SetSearchResult builds,
		/// so Type is preset unless it is reassigned.
		/// </summary>
		public CredentialType Type { get; set; } = CredentialType.LAConcealedCarryPermit;

		/// <summary>
		/// A null or empty message falls back to the type's default text. For example,
		/// SetSearchResult(NotFound) gets the NotFound text. A type with no mapped text throws
		/// KeyNotFoundException.
		/// </summary>
		public ConcealedCarryPermitDto SetSearchResult(ConcealedCarryPermitSearchResponseType type, string message = "")
		{
			// A fresh instance is returned and this object stays unchanged. The result holds only
			// the type, the message and the default Type; every permit field is left at its
			// default.
			return new ConcealedCarryPermitDto
			{
				SearchResponseType = type,
				SearchResponseMessage = !string.IsNullOrEmpty(message) ? message : ConcealedCarryPermitSearchResponseMessages.GetMessageFromType(type)
			};
		}
	}
}
