/*
 * Maps a state police permit JSON record onto permit fields through JsonProperty names. Address
 * fields come from keys prefixed with "p". Permit type and status are normalized as they are set,
 * so every value read back is already a shorthand, never the raw source text.
 */
using System;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers;
using Newtonsoft.Json;

namespace GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts
{
	public class StatePolicePermitResponseDto
	{
		/// <summary>
		/// These backing fields hold only normalized values, because the setters below are the sole
		/// writers.
		/// </summary>
		private string permitType;
		private string permitStatus;

		[JsonProperty("licenseNumber")] public string DriversLicenseNumber { get; set; }
		[JsonProperty("permitNumber")] public string PermitNumber { get; set; }

		[JsonProperty("permitType")]
		public string PermitType
		{
			get => permitType;
			// This setter turns raw text into a shorthand. For example, "2 YEARS CONCEALED HANDGUN
			// PERMIT" becomes "2 Year", and unmatched text passes through unchanged.
			set => permitType = ConcealedCarryPermitType.GetShorthand(value);

		}

		[JsonProperty("permitStatus")]
		public string PermitStatus
		{
			get => permitStatus;
			// This setter turns raw status text into a shorthand. For example, "approved" becomes
			// "Valid", and an unrecognized value becomes an empty string.
			set => permitStatus = ConcealedCarryPermitStatus.GetShorthand(value);
		}

		[JsonProperty("firstName")] public string FirstName { get; set; }
		[JsonProperty("middleName")] public string MiddleName { get; set; }
		[JsonProperty("lastName")] public string LastName { get; set; }
		[JsonProperty("heightFt")] public string HeightFt { get; set; }
		[JsonProperty("heightIn")] public string HeightIn { get; set; }
		[JsonProperty("weight")] public string Weight { get; set; }
		[JsonProperty("eyeColor")] public string EyeColor { get; set; }
		[JsonProperty("hairColor")] public string HairColor { get; set; }
		[JsonProperty("sex")] public string Sex { get; set; }
		[JsonProperty("pStreet")] public string Street { get; set; }
		[JsonProperty("pCity")] public string City { get; set; }
		[JsonProperty("pState")] public string State { get; set; }
		[JsonProperty("pZipCode")] public string ZipCode { get; set; }
		[JsonProperty("dateOfBirth")] public DateTime DateOfBirth { get; set; }
		[JsonProperty("issuedDate")] public DateTime IssueDate { get; set; }
		[JsonProperty("expirationDate")] public DateTime ExpirationDate { get; set; }
	}
}
