// Stand-in for the app's back end: the credentials it issues from the request itself (health
// cards, HealthCards.cs; concealed carry permits from 009's ConcealedCarryPermitSample for the linked
// licence; Medicaid cards of the typed person, front and back drawn by Licenses.Card) are kept as
// issued with the user's credentials, and the credential routes (Credentials.cs) serve them back as kept.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Contracts;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Domain;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Extensions;
using GarviRex.Common.Unified.Features.LAConcealedCarryPermits.Helpers;
using GarviRex.Common.Unified.Features.TelvaNex.Constants;
using GarviRex.Common.Unified.TestData.ConcealedCarryPermits;
using SkiaSharp;
using Keys = GarviRex.Common.Unified.Features.Credentials.CredentialDetailDisplayGroupKeys.MedicaidCardKeys;

namespace ApiServer
{
    /// <summary>
    /// Provision sends a request by credential type to HealthCards.Provision or
    /// ConcealedCarryPermit, and any other type to MedicaidCard. Each builds a CredentialDto of
    /// named elements and hands it to Keep, which stamps UpdatedDateUtc, drops any kept entry with
    /// the same id, stores the credential as serialized JSON in user.Credentials and saves the
    /// Store. Failed searches come from Result and are not kept. ToDto and AllOfType read the
    /// stored JSON back and skip removed entries. A reissued permit keeps the id of the stored one
    /// with the same permit number, while each Medicaid card gets a new id and a duplicate CCN is
    /// refused.
    /// </summary>
    public static class KeptCredentials
    {
        static Store Store => Envelope.Store;

        public static bool Serves(CredentialType type)
            => type is CredentialType.LAHealthCard or CredentialType.LAConcealedCarryPermit or CredentialType.LAMedicaidCard;

        public static object Provision(Call call, User user, ProvisionCredentialDto dto) => dto.Type switch
        {
            CredentialType.LAHealthCard => HealthCards.Provision(call, user, dto),
            CredentialType.LAConcealedCarryPermit => ConcealedCarryPermit(call, user, dto),
            _ => MedicaidCard(call, user, dto)
        };

        public static CredentialDto ToDto(IssuedCredential issued) => JsonSerializer.Deserialize<CredentialDto>(issued.Payload, Envelope.ReadOptions);

        public static List<CredentialDto> AllOfType(User user, CredentialType type)
            => user.Credentials.Where(c => !c.Removed && c.Type == (int)type).Select(ToDto).ToList();

        /// <summary>
        /// Keeps the credential as issued, under its earlier reference id when it is issued again,
        /// and returns it with that id.
        /// </summary>
        public static CredentialDto Keep(User user, Guid? referenceId, CredentialDto credential)
        {
            credential.ReferenceId = referenceId ?? Guid.NewGuid();
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("UpdatedDateUtc", DateTime.UtcNow.ToString("o"), CredentialDataElementType.Date));
            user.Credentials.RemoveAll(c => c.Id == credential.ReferenceId);
            user.Credentials.Add(new IssuedCredential
            {
                Id = credential.ReferenceId.Value,
                Type = (int)credential.Type,
                ReferenceId = credential.ReferenceId.ToString(),
                Number = credential.Number,
                IssuedUtc = DateTime.UtcNow,
                Payload = JsonSerializer.Serialize(credential, Envelope.WriteOptions)
            });
            Store.Save();
            return credential;
        }

        /// <summary>A search that found nothing to issue: no reference id, the outcome and its message.</summary>
        public static CredentialDto Result(CredentialType type, Ownership ownership, string searchResponseType, string message, CredentialSearchResultType result)
        {
            var credential = new CredentialDto { Type = type, Ownership = ownership, CredentialSearchResultType = result };
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto(CredentialConstants.Data.Element.SearchResponseType, searchResponseType));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto(CredentialConstants.Data.Element.SearchResponseMessage, message));
            return credential;
        }

        /// <summary>A typed date: the app's "MM/dd/yyyy", an ISO date or its own DateTime text.</summary>
        public static bool TryParseDate(string value, out DateTime date)
            => DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) || DateTime.TryParse(value, out date);

        static string Date(DateTime value) => value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        /// <summary>
        /// The state police's permit on file (009's samples) for the linked licence, when its
        /// status lets it be issued.
        /// </summary>
        static object ConcealedCarryPermit(Call call, User user, ProvisionCredentialDto dto)
        {
            const CredentialType type = CredentialType.LAConcealedCarryPermit;
            var number = dto.Elements?.GetElementValue("DriversLicenseNumber") ?? dto.Number;
            var license = Licenses.LinkedLicense(user);
            var permit = license?.DriversLicenseNumber == number?.Trim() ? ConcealedCarryPermitSample.GetSample(license.DriversLicenseNumber) : null;
            if (permit == null)
                return Credentials.Encrypted(call, Result(type, dto.Ownership, ConcealedCarryPermitSearchResponseType.NotFound.ToString(), ConcealedCarryPermitSearchResponseMessages.NotFound, CredentialSearchResultType.NotFound));
            if (!new ConcealedCarryPermitDto { PermitStatus = permit.PermitStatus }.IsProvisionable())
                return Credentials.Encrypted(call, Result(type, dto.Ownership, ConcealedCarryPermitSearchResponseType.InvalidStatus.ToString(), ConcealedCarryPermitSearchResponseMessages.InvalidStatus, CredentialSearchResultType.Error));

            var credential = new CredentialDto { Number = permit.PermitNumber, Type = type, Ownership = Ownership.Self, CredentialSearchResultType = CredentialSearchResultType.Found };
            void Add(string name, string value, CredentialDataElementType elementType = CredentialDataElementType.String)
                => credential.Elements.AddOrUpdateElement(new CredentialDataElementDto(name, value, elementType));
            Add(CredentialConstants.Data.Element.SearchResponseType, ConcealedCarryPermitSearchResponseType.Found.ToString());
            Add(CredentialConstants.Data.Element.SearchResponseMessage, ConcealedCarryPermitSearchResponseMessages.Found);
            Add("DriversLicenseNumber", permit.DriversLicenseNumber);
            Add("PermitNumber", permit.PermitNumber);
            Add("PermitType", permit.PermitType);
            Add("PermitStatus", permit.PermitStatus);
            Add("FirstName", permit.FirstName);
            Add("MiddleName", permit.MiddleName);
            Add("LastName", permit.LastName);
            Add("HeightFt", permit.HeightFt);
            Add("HeightIn", permit.HeightIn);
            Add("Weight", permit.Weight);
            Add("EyeColor", permit.EyeColor);
            Add("HairColor", permit.HairColor);
            Add("Sex", permit.Sex);
            Add("Street", permit.Street);
            Add("City", permit.City);
            Add("State", permit.State);
            Add("ZipCode", permit.ZipCode);
            Add("DateOfBirth", Date(permit.DateOfBirth), CredentialDataElementType.Date);
            Add("IssueDate", Date(permit.IssueDate), CredentialDataElementType.Date);
            Add("ExpirationDate", Date(permit.ExpirationDate), CredentialDataElementType.Date);
            var kept = user.Credentials.FirstOrDefault(c => !c.Removed && c.Type == (int)type && c.Number == permit.PermitNumber);
            return Credentials.Encrypted(call, Keep(user, kept?.Id, credential));
        }

        /// <summary>
        /// The Medicaid card of the typed person, found by SSN or card number (CCN); a household
        /// member's card goes under the user's own card. A card found by SSN gets the CCN made
        /// from it.
        /// </summary>
        static object MedicaidCard(Call call, User user, ProvisionCredentialDto dto)
        {
            const CredentialType type = CredentialType.LAMedicaidCard;
            string Given(string name) => dto.Elements?.GetElementValue(name)?.Trim() is { Length: > 0 } value ? value : null;
            CredentialDto Failed(CredentialSearchResultType result)
                => Result(type, dto.Ownership, result.ToString(), SearchMedicaidCardResponseMessageHelper.GetMessageFromType(result), result);

            var ssn = Given(Keys.SSN);
            var ccn = Given(Keys.MedicaidCCN) ?? (ssn == null ? null : (new BigInteger(SHA256.HashData(Encoding.UTF8.GetBytes(ssn)), true) % BigInteger.Pow(10, 16)).ToString("D16"));
            if (Given(Keys.FirstName) == null || Given(Keys.LastName) == null || ccn == null || !TryParseDate(Given(Keys.DateOfBirth), out var dateOfBirth))
                return Credentials.Encrypted(call, Failed(CredentialSearchResultType.NotFound));
            var cards = AllOfType(user, type);
            if (cards.Any(c => c.Number == ccn))
                return Credentials.Encrypted(call, Failed(CredentialSearchResultType.AlreadyExists));
            var headOfHousehold = dto.Ownership == Ownership.Self;
            if (!headOfHousehold && !cards.Any(c => c.Ownership == Ownership.Self && c.ReferenceId?.ToString() == Given("ParentReferenceId")))
                return Credentials.Encrypted(call, Failed(CredentialSearchResultType.DependentNotFound));

            var credential = new CredentialDto { Number = ccn, Type = type, Ownership = dto.Ownership, CredentialSearchResultType = CredentialSearchResultType.Found };
            void Add(string name, string value, CredentialDataElementType elementType = CredentialDataElementType.String)
                => credential.Elements.AddOrUpdateElement(new CredentialDataElementDto(name, value, elementType));
            Add(CredentialConstants.Data.Element.SearchResponseMessage, SearchMedicaidCardResponseMessageHelper.Found);
            Add(Keys.FirstName, Given(Keys.FirstName));
            Add(Keys.LastName, Given(Keys.LastName));
            Add(Keys.DateOfBirth, Date(dateOfBirth), CredentialDataElementType.Date);
            Add(Keys.SSN, ssn);
            Add(Keys.MedicaidCCN, ccn);
            Add(Keys.IsHeadOfHousehold, headOfHousehold.ToString(), CredentialDataElementType.Boolean);
            Add("ParentReferenceId", Given("ParentReferenceId"));
            string Side(params (string Label, string Value)[] lines)
                => Convert.ToBase64String(Licenses.Card(SKColors.White, "LOUISIANA MEDICAID", 44, 62, 30, null, lines));
            Add(Keys.MedicaidIdCardFront, Side(
                ("NAME", $"{Given(Keys.LastName)}, {Given(Keys.FirstName)}"),
                ("DATE OF BIRTH", dateOfBirth.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)),
                ("CARD CONTROL NUMBER (CCN)", ccn)));
            Add(Keys.MedicaidIdCardBack, Side(
                ("CCN", ccn),
                ("HOUSEHOLD", headOfHousehold ? "HEAD OF HOUSEHOLD" : "HOUSEHOLD MEMBER"),
                ("ISSUED", DateTime.UtcNow.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture))));
            credential.DetailDisplayGroups.Add(new CredentialDetailDisplayGroupDto
            {
                GroupTitle = Keys.MedicaidCCNGroupName,
                DataElements = { new CredentialDataElementDto(Keys.MedicaidCCN, ccn) }
            });
            return Credentials.Encrypted(call, Keep(user, null, credential));
        }
    }
}
