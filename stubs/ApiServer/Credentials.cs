// Stand-in for the app's back end: credential routes. Vehicle registrations come from 009 TestData
// (TestVehicleRegistrationHelper, and the seed licence's own GetCredentials) and are issued to the
// user whose linked licence they belong to. Requests arrive as SignedRequest<T>, answers go back as
// EncryptedResponse<T>. Health cards, concealed carry permits and Medicaid cards are issued and
// kept by KeptCredentials.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using Common.Crypto;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.Credentials.Network;
using GarviRex.Common.Unified.Features.SelriVex.Constants;
using GarviRex.Common.Unified.Features.SelriVex.Features.Flags;
using GarviRex.Common.Unified.Features.SelriVex.Helpers;
using GarviRex.Common.Unified.TestData;
using GarviRex.Common.Unified.TestData.VehicleRegistrations;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Credentials
    {
        static Store Store => Envelope.Store;

        const CredentialType VehicleRegistration = CredentialType.LAVehicleRegistrationCertificate;

        public static void Map(RouteGroupBuilder api)
        {
            api.MapGet("/credential/list", Envelope.Handle(List));
            api.MapPost("/credential/getall/{type}", Envelope.Handle(c => Signed<CredentialListRequestDto>(c, (user, dto) => Encrypted(c, AllOfType(user, RouteType(c))))));
            api.MapPost("/credential/{type}/{id}", Envelope.Handle(c => Signed<CredentialRequestDto>(c, (user, dto) => OneCredential(c, user))));
            api.MapPost("/credential/status/{type}/{id}", Envelope.Handle(c => Signed<CredentialRequestDto>(c, (user, dto) => Status(c, user))));
            api.MapPost("/credential/delete/{type}/{id}", Envelope.Handle(c => Signed<CredentialRequestDto>(c, (user, dto) => Delete(c, user))));
            api.MapPost("/credential/provision-all", Envelope.Handle(c => Signed<ProvisionAllCredentialsDto>(c, (user, dto) => ProvisionAll(c, user, dto))));
            api.MapPost("/credential/provision", Envelope.Handle(c => Signed<ProvisionCredentialDto>(c, (user, dto) => Provision(c, user, dto, link: true))));
            api.MapPost("/credential/search", Envelope.Handle(c => Signed<ProvisionCredentialDto>(c, (user, dto) => Provision(c, user, dto, link: false))));
        }

        /// <summary>
        /// Reads a CredentialType as the client's URL formatter writes it: a member name or number.
        /// </summary>
        static CredentialType? ParseType(string value)
            => Enum.TryParse<CredentialType>(value, true, out var type) ? type : null;

        static CredentialType? RouteType(Call call) => ParseType(call.Route("type"));

        /// <summary>
        /// Checks a SignedRequest: made by this session's device key over its own content, then
        /// hands on its Json read as T.
        /// </summary>
        public static object Signed<T>(Call call, Func<User, T, object> handler) where T : class
        {
            var request = call.Read<SignedRequest<T>>();
            if (request?.Json == null || request.IntendedResource == null || request.SignatureBase64 == null)
                return Account.Fail<EncryptedResponse<object>>(null, "The request is not signed.");
            if (request.PublicKey != null && request.PublicKey != call.DevicePublicKey)
                return Account.Fail<EncryptedResponse<object>>(null, "The request was signed by another device.");
            byte[] signature;
            try
            {
                signature = Convert.FromBase64String(request.SignatureBase64);
            }
            catch (FormatException)
            {
                return Account.Fail<EncryptedResponse<object>>(null, "The request signature is not valid.");
            }
            if (!RsaHelper.VerifyHash(call.DevicePublicKey, request.GetContentHash(), signature))
                return Account.Fail<EncryptedResponse<object>>(null, "The request signature is not valid.");
            if (request.IntendedResource != typeof(T).Name)
                return Account.Fail<EncryptedResponse<object>>(null, "The request was signed for another resource.");

            return handler(Store.UserOf(call.Session), JsonSerializer.Deserialize<T>(request.Json, Envelope.ReadOptions));
        }

        /// <summary>
        /// EncryptedResponse: the JSON of the value encrypted to the device key.
        /// </summary>
        public static GarviRex.Common.Unified.Compatibility.CommandResultBase<EncryptedResponse<T>> Encrypted<T>(Call call, T value)
        {
            var json = JsonSerializer.SerializeToUtf8Bytes(value, Envelope.WriteOptions);
            return Account.Ok(new EncryptedResponse<T> { Base64CypherText = Convert.ToBase64String(RsaHelper.Encrypt(call.DevicePublicKey, json)) });
        }

        /// <summary>
        /// The registrations on file for this user's licence: those naming its number and those the
        /// seed licence lists.
        /// </summary>
        static List<TestVehicleRegistrationBase> RegistrationsOf(User user)
        {
            var license = Licenses.LinkedLicense(user);
            if (license == null)
                return new List<TestVehicleRegistrationBase>();
            var listed = license.GetCredentials().Where(c => c.ReferenceId != null).Select(c => c.ReferenceId.Value).ToList();
            return TestVehicleRegistrationHelper.TestVehicleRegistrations
                .Where(v => v.DriversLicenseNumber == license.DriversLicenseNumber || listed.Contains(v.ReferenceId))
                .ToList();
        }

        public static TestVehicleRegistrationBase Registration(Guid referenceId)
            => TestVehicleRegistrationHelper.TestVehicleRegistrations.FirstOrDefault(v => v.ReferenceId == referenceId);

        public static SearchVehicleRegistrationResponseType Check(TestVehicleRegistrationBase registration, User user)
        {
            if (!VehicleRegistrationFlagsHelper.IsValid(registration.Flags) || !VehicleRegistrationFlagsHelper.IsProvisionable(registration.Flags))
                return SearchVehicleRegistrationResponseType.InvalidFlags;
            if (!RegistrationsOf(user).Contains(registration))
                return SearchVehicleRegistrationResponseType.DriversLicenseMismatch;
            return SearchVehicleRegistrationResponseType.Found;
        }

        static string Date(DateTime? value) => value?.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        static CredentialDto ToDto(TestVehicleRegistrationBase registration, User user, IssuedCredential issued)
        {
            var searchResult = Check(registration, user);
            var elements = new List<CredentialDataElementDto>();
            void Add(string name, object value, CredentialDataElementType type = CredentialDataElementType.String)
            {
                if (value != null)
                    elements.Add(new CredentialDataElementDto(name, value, type));
            }
            Add("SearchResponseType", searchResult.ToString());
            Add("SearchResponseMessage", searchResult == SearchVehicleRegistrationResponseType.Found ? SearchVehicleRegistrationResponseMessageHelper.Found : SearchVehicleRegistrationResponseMessageHelper.GetMessageFromType(searchResult));
            Add("VIN", registration.VIN);
            Add("LicensePlateNumber", registration.LicensePlateNumber);
            Add("PaddedLicensePlateNumber", registration.PaddedLicensePlateNumber);
            Add("DriversLicenseNumber", registration.DriversLicenseNumber);
            Add("OwnerName", registration.OwnerName);
            Add("Flags", registration.Flags);
            Add("AcquiredDate", Date(registration.AcquiredDate), CredentialDataElementType.Date);
            Add("ExpirationDate", Date(registration.ExpirationDate), CredentialDataElementType.Date);
            Add("Street", registration.Address?.Street);
            Add("City", registration.Address?.City);
            Add("State", registration.Address?.State);
            Add("ZipCode", registration.Address?.ZipCode);
            Add("Year", registration.Description?.Year);
            Add("Make", registration.Description?.Make);
            Add("Model", registration.Description?.Model);
            Add("Body", registration.Description?.Body);
            Add("Color", registration.Description?.Color);
            Add("Weight", registration.Description?.Weight);
            Add("IsEligibleForRenewal", VehicleRegistrationValidation.IsEligibleForRenewal(registration.Description?.Weight, registration.Flags).ToString(), CredentialDataElementType.Boolean);
            Add("IsRenewalPending", Renewals.IsRenewalPending(user, registration).ToString(), CredentialDataElementType.Boolean);
            Add("IsRemovedByUser", (issued?.Removed ?? false).ToString(), CredentialDataElementType.Boolean);
            Add("UpdatedDateUtc", Date(issued?.IssuedUtc), CredentialDataElementType.Date);
            if (searchResult == SearchVehicleRegistrationResponseType.Found)
                elements.AddRange(VehicleRegistrations.Details(registration));

            return new CredentialDto
            {
                ReferenceId = registration.ReferenceId,
                Number = registration.VIN,
                Type = VehicleRegistration,
                Ownership = Ownership.Self,
                CredentialSearchResultType = searchResult == SearchVehicleRegistrationResponseType.Found ? CredentialSearchResultType.Found : CredentialSearchResultType.Error,
                Elements = elements
            };
        }

        static IssuedCredential Issue(User user, TestVehicleRegistrationBase registration)
        {
            var issued = user.Credentials.FirstOrDefault(c => c.Id == registration.ReferenceId);
            if (issued == null)
            {
                issued = new IssuedCredential { Id = registration.ReferenceId, Type = (int)VehicleRegistration, ReferenceId = registration.ReferenceId.ToString(), Number = registration.VIN };
                user.Credentials.Add(issued);
            }
            issued.Removed = false;
            issued.IssuedUtc = DateTime.UtcNow;
            return issued;
        }

        static List<CredentialDto> AllOfType(User user, CredentialType? type)
            => type is CredentialType kept && KeptCredentials.Serves(kept) ? KeptCredentials.AllOfType(user, kept) : user.Credentials
                .Where(c => !c.Removed && (CredentialType)c.Type == type && c.Payload == null)
                .Select(c => Registration(c.Id))
                .Where(r => r != null)
                .Select(r => ToDto(r, user, user.Credentials.First(c => c.Id == r.ReferenceId)))
                .ToList();

        static object List(Call call)
        {
            var user = Store.UserOf(call.Session);
            return Account.Ok(user.Credentials
                .Where(c => !c.Removed)
                .Select(c => new CredentialListItemDto { ReferenceId = c.Id, Number = c.Number, Type = (CredentialType)c.Type })
                .ToList());
        }

        static IssuedCredential Issued(Call call, User user)
        {
            if (!Guid.TryParse(call.Route("id"), out var id))
                return null;
            var type = RouteType(call);
            return user.Credentials.FirstOrDefault(c => c.Id == id && (CredentialType)c.Type == type && !c.Removed);
        }

        static object OneCredential(Call call, User user)
        {
            var issued = Issued(call, user);
            if (issued != null && KeptCredentials.Serves((CredentialType)issued.Type))
                return Encrypted(call, KeptCredentials.ToDto(issued));
            if (issued?.Payload != null)
                return Encrypted(call, Mdl.ToDto(issued));
            var registration = issued == null ? null : Registration(issued.Id);
            if (registration == null)
                return Account.Fail<EncryptedResponse<CredentialDto>>("ReferenceId", "This credential was not found.");
            return Encrypted(call, ToDto(registration, user, issued));
        }

        /// <summary>
        /// The status of an issued credential as the app reads it: an Action element telling it to
        /// keep (None) or drop (Disassociate) its copy.
        /// </summary>
        static object Status(Call call, User user)
        {
            var issued = Issued(call, user);
            var action = issued == null || (issued.Payload == null && Registration(issued.Id) is { } r && Check(r, user) != SearchVehicleRegistrationResponseType.Found)
                ? CredentialAction.Disassociate
                : CredentialAction.None;
            return Encrypted(call, new List<CredentialDataElementDto> { new CredentialDataElementDto(CredentialConstants.Data.Element.Action, action.ToString()) });
        }

        static object Delete(Call call, User user)
        {
            var issued = Issued(call, user);
            if (issued == null)
                return Encrypted(call, false);
            issued.Removed = true;
            Store.Save();
            return Encrypted(call, true);
        }

        static object ProvisionAll(Call call, User user, ProvisionAllCredentialsDto dto)
        {
            if (dto.Type != VehicleRegistration)
                return Encrypted(call, new List<CredentialDto>());
            var result = new List<CredentialDto>();
            foreach (var registration in RegistrationsOf(user))
            {
                var issued = user.Credentials.FirstOrDefault(c => c.Id == registration.ReferenceId);
                // Ones the user removed stay removed here; the app recovers them one by one.
                if (issued?.Removed != true && Check(registration, user) == SearchVehicleRegistrationResponseType.Found)
                    issued = Issue(user, registration);
                result.Add(ToDto(registration, user, issued));
            }
            Store.Save();
            return Encrypted(call, result);
        }

        /// <summary>
        /// Finds the registration the typed or scanned fields name; with link set it is issued to
        /// the user (Provision), else only shown (Search).
        /// </summary>
        static object Provision(Call call, User user, ProvisionCredentialDto dto, bool link)
        {
            if (dto.Type == CredentialType.LAmDL && link)
                return Mdl.Provision(call, user, dto);
            if (KeptCredentials.Serves(dto.Type) && link)
                return KeptCredentials.Provision(call, user, dto);
            if (dto.Type != VehicleRegistration)
                return Account.Fail<EncryptedResponse<CredentialDto>>(nameof(dto.Type), "This credential can't be provisioned from this server yet.");

            var vin = dto.Elements?.GetElementValue("VIN") ?? dto.Number;
            var registration = dto.ReferenceId is Guid id && id != Guid.Empty
                ? Registration(id)
                : TestVehicleRegistrationHelper.TestVehicleRegistrations.FirstOrDefault(v => string.Equals(v.VIN, vin?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (registration == null)
                return Account.Fail<EncryptedResponse<CredentialDto>>("VIN", CredentialConstants.Error.NoMatchingVIN);

            string Given(string name) => dto.Elements?.GetElementValue(name)?.Trim();
            var plate = Given("LicensePlateNumber");
            var year = Given("Year");
            if (dto.ReferenceId == null &&
                (plate != null && !string.Equals(plate.Replace(" ", ""), registration.LicensePlateNumber, StringComparison.OrdinalIgnoreCase) ||
                 year != null && year != registration.Description?.Year))
                return Account.Fail<EncryptedResponse<CredentialDto>>("VIN", CredentialConstants.Error.MatchingVIN);

            var issued = user.Credentials.FirstOrDefault(c => c.Id == registration.ReferenceId);
            if (link && Check(registration, user) == SearchVehicleRegistrationResponseType.Found)
            {
                issued = Issue(user, registration);
                Store.Save();
            }
            return Encrypted(call, ToDto(registration, user, issued));
        }
    }
}
