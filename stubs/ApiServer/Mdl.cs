// Stand-in for the app's back end: mDL issuing. The device asks for a challenge bound to its new
// device key (/credential/challenge), answers it in its mDL provisioning request, and gets back
// the issuer-signed data (003 IssuerSigned and its MSO) for its linked licence, signed with a
// document signer certificate under an IACA, both made once with 003's CertGeneration and kept in
// the data folder, as is an authority of readers the configuration lists beside the IACA.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using Common.Cbor;
using Common.Cbor.ModelConfiguration;
using Common.Iso18013.Certificates;
using Common.Iso18013.COSE;
using Common.Iso18013.Crypto;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Response;
using GarviRex.Common.Unified;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Common.Unified.Features.Mdl;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Common.Unified.TestData;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    public static class Mdl
    {
        static Store Store => Envelope.Store;

        /// <summary>How long a device key challenge may be answered.</summary>
        static readonly TimeSpan ChallengeLifetime = TimeSpan.FromMinutes(5);

        /// <summary>The element the app reads the issuer-signed data from (MdlMapperService).</summary>
        const string IssuerSignedElement = nameof(MdlResponseContract.Base64IssuerSignedData);

        static readonly ConfigurationScanner.CborMappers Cbor = BuildCbor();

        static ConfigurationScanner.CborMappers BuildCbor()
        {
            var scanner = new ConfigurationScanner();
            scanner.Scan(typeof(IssuerSigned).Assembly);
            return scanner.Build();
        }

        class Challenge
        {
            public string Email { get; set; }
            public ICurveKeys DeviceKey { get; set; }
            public ICurveKeys ServerKey { get; set; }
            public string ValueToSignBase64 { get; set; }
            public DateTime ExpiresUtc { get; set; }
        }

        static readonly ConcurrentDictionary<Guid, Challenge> Challenges = new();

        static readonly object SignerLock = new();
        static string folder;
        static ICertificateHelper iaca;
        static ICertificateHelper documentSigner;
        static ICertificateHelper readerAuthority;

        /// <summary>
        /// Loads the IACA, document signer and reader authority from the data folder, making the
        /// IACA and reader authority when missing.
        /// </summary>
        public static void Init(string dataFolder)
        {
            folder = dataFolder;
            iaca = Load("iaca");
            if (iaca == null)
            {
                iaca = CertGeneration.GenerateIssuingAuthorityCert(new IaCaRequest());
                Save("iaca", iaca);
                Console.WriteLine($"Made the mDL IACA: {iaca.GetBcCertificate().SubjectDN}");
            }
            documentSigner = Load("document-signer");
            readerAuthority = Load("reader-authority");
            if (readerAuthority == null)
            {
                readerAuthority = CertGeneration.GenerateIssuingAuthorityCert(new IaCaRequest { Subject = "CN=Sample Reader Authority, O=Sample Verifier, ST=ZZ, C=US" });
                Save("reader-authority", readerAuthority);
            }
        }

        static ICertificateHelper Load(string name)
        {
            var cert = Path.Combine(folder, name + ".cer");
            var key = Path.Combine(folder, name + "-key.pem");
            if (!File.Exists(cert) || !File.Exists(key))
                return null;
            return new BcCertificateHelper(File.ReadAllBytes(cert), new BcCurveKeys(File.ReadAllBytes(key)));
        }

        static void Save(string name, ICertificateHelper helper)
        {
            File.WriteAllBytes(Path.Combine(folder, name + ".cer"), helper.ExportCert());
            File.WriteAllBytes(Path.Combine(folder, name + "-key.pem"), helper.CurveKeys.ExportPemPrivateKey());
        }

        /// <summary>
        /// The document signer in date, made anew under the IACA when the kept one has run out.
        /// </summary>
        static ICertificateHelper DocumentSigner()
        {
            lock (SignerLock)
            {
                if (documentSigner == null || documentSigner.GetNotAfterUtc() <= DateTimeOffset.UtcNow)
                {
                    var request = new DocumentSignerRequest { IssuingAuthorityCert = iaca };
                    if (request.NotAfterUtc > iaca.GetNotAfterUtc().UtcDateTime)
                        request.NotAfterUtc = iaca.GetNotAfterUtc().UtcDateTime;
                    documentSigner = CertGeneration.GenerateDocumentSignerCert(request);
                    Save("document-signer", documentSigner);
                    Console.WriteLine($"Made an mDL document signer valid until {documentSigner.GetNotAfterUtc():yyyy-MM-dd}");
                }
                return documentSigner;
            }
        }

        /// <summary>
        /// The IACA as the app's trust list carries it, so readers accept the mDLs issued here.
        /// </summary>
        public static DigitalCertificateTrustContract IssuerTrust() => new DigitalCertificateTrustContract
        {
            Id = 1,
            IsTestOnly = true,
            CanIssueMdls = true,
            AuthorityFriendlyName = iaca.GetBcCertificate().SubjectDN.ToString(),
            SubjectKeyIdentifier = iaca.GetSubjectKeyIdentifier(),
            CertificateData = iaca.ExportCert()
        };

        /// <summary>
        /// The authority of readers as the app's trust list carries it, so the holder may trust
        /// the readers it issues (the Trusted Readers page).
        /// </summary>
        public static DigitalCertificateTrustContract ReaderTrust() => new DigitalCertificateTrustContract
        {
            Id = 2,
            IsTestOnly = true,
            CanIssueReaders = true,
            AuthorityFriendlyName = readerAuthority.GetBcCertificate().SubjectDN.ToString(),
            SubjectKeyIdentifier = readerAuthority.GetSubjectKeyIdentifier(),
            CertificateData = readerAuthority.ExportCert()
        };

        public static void Map(RouteGroupBuilder api)
        {
            api.MapPost("/credential/challenge", Envelope.Handle(c => Credentials.Signed<CredentialDeviceKeyChallengeRequestDto>(c, (user, dto) => DeviceKeyChallenge(c, user, dto))));
        }

        /// <summary>
        /// A key the device can agree on gets a server key to agree with; any other key gets random
        /// bytes to sign.
        /// </summary>
        static object DeviceKeyChallenge(Call call, User user, CredentialDeviceKeyChallengeRequestDto dto)
        {
            if (dto.Type != CredentialType.LAmDL)
                return Account.Fail<EncryptedResponse<CredentialDeviceKeyChallengeResponseDto>>(nameof(dto.Type), "Only an mDL is issued to a device key.");
            ICurveKeys deviceKey;
            try
            {
                deviceKey = new BcCurveKeys(Cbor.Deserializer.Deserialize<CoseKeyCommon>(Convert.FromBase64String(dto.DeviceKeyBase64CoseKey)));
            }
            catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is ArgumentException || e is NullReferenceException)
            {
                return Account.Fail<EncryptedResponse<CredentialDeviceKeyChallengeResponseDto>>(nameof(dto.DeviceKeyBase64CoseKey), "The device key could not be read.");
            }

            var challenge = new Challenge { Email = user.Email, DeviceKey = deviceKey, ExpiresUtc = DateTime.UtcNow + ChallengeLifetime };
            var response = new CredentialDeviceKeyChallengeResponseDto { ChallengeId = Guid.NewGuid() };
            if (dto.KeyAgreementAllowed && deviceKey.KeyAgreementAllowed)
            {
                challenge.ServerKey = CertGeneration.GenerateRandomSessionKey(deviceKey.Curve);
                response.KeyToUseCoseBase64 = Convert.ToBase64String(Cbor.Serializer.Serialize(challenge.ServerKey.CosePublic));
            }
            else
            {
                challenge.ValueToSignBase64 = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
                response.ValueToSignBase64 = challenge.ValueToSignBase64;
            }
            foreach (var old in Challenges.Where(x => x.Value.ExpiresUtc < DateTime.UtcNow).ToList())
                Challenges.TryRemove(old.Key, out _);
            Challenges[response.ChallengeId] = challenge;
            return Credentials.Encrypted(call, response);
        }

        /// <summary>
        /// Issues the mDL of the user's linked licence to the device key whose challenge the request
        /// answers; each answer is used once.
        /// </summary>
        public static object Provision(Call call, User user, ProvisionCredentialDto dto)
        {
            var license = Licenses.LinkedLicense(user);
            if (license == null)
                return Account.Fail<EncryptedResponse<CredentialDto>>(null, Licenses.NoLicenseFound);
            if (dto.Number != null && dto.Number != license.DriversLicenseNumber)
                return Account.Fail<EncryptedResponse<CredentialDto>>(nameof(dto.Number), "This is not the license linked to your account.");
            if (!LicenseStatusHelper.IsValid(VerifyYou.Status(license)))
                return Account.Fail<EncryptedResponse<CredentialDto>>(null, "An mDL can only be issued for a valid license.");
            if (!user.FacialMatchPassed)
                return Account.Fail<EncryptedResponse<CredentialDto>>(null, "Please complete the facial match before downloading your mDL.");

            var solved = new MdlRequestContract
            {
                KeyVerificationBase64 = dto.Elements?.GetElementValue(nameof(MdlRequestContract.KeyVerificationBase64))
            };
            Guid.TryParse(dto.Elements?.GetElementValue(nameof(MdlRequestContract.ChallengeId)), out var challengeId);
            solved.ChallengeId = challengeId;
            if (!Challenges.TryRemove(solved.ChallengeId, out var challenge) || challenge.Email != user.Email || challenge.ExpiresUtc < DateTime.UtcNow || solved.KeyVerificationBase64 == null)
                return Account.Fail<EncryptedResponse<CredentialDto>>(nameof(MdlRequestContract.ChallengeId), "The device key challenge has expired. Please try again.");
            bool verified;
            try
            {
                verified = challenge.ServerKey != null
                    ? solved.VerifyDeviceKeyAgreement(challenge.DeviceKey, challenge.ServerKey)
                    : solved.VerifyDeviceKeySignature(challenge.DeviceKey, challenge.ValueToSignBase64);
            }
            catch (FormatException)
            {
                verified = false;
            }
            if (!verified)
                return Account.Fail<EncryptedResponse<CredentialDto>>(nameof(MdlRequestContract.KeyVerificationBase64), "The device key could not be verified.");

            var issuerSigned = IssuerSignedFor(license);
            issuerSigned.Sign(DocumentSigner(), challenge.DeviceKey, Cbor.Serializer, DateTimeOffset.UtcNow);

            var issued = user.Credentials.FirstOrDefault(c => (CredentialType)c.Type == CredentialType.LAmDL);
            if (issued == null)
            {
                issued = new IssuedCredential { Id = Guid.NewGuid(), Type = (int)CredentialType.LAmDL };
                user.Credentials.Add(issued);
            }
            issued.Number = license.DriversLicenseNumber;
            issued.ReferenceId = issued.Id.ToString();
            issued.Removed = false;
            issued.IssuedUtc = DateTime.UtcNow;
            issued.Payload = Convert.ToBase64String(Cbor.Serializer.Serialize(issuerSigned));
            Store.Save();
            Console.WriteLine($"Issued an mDL for licence {license.DriversLicenseNumber} to {user.Email}");
            return Credentials.Encrypted(call, ToDto(issued));
        }

        public static CredentialDto ToDto(IssuedCredential issued) => new CredentialDto
        {
            ReferenceId = issued.Id,
            Number = issued.Number,
            Type = CredentialType.LAmDL,
            Ownership = Ownership.Self,
            CredentialSearchResultType = CredentialSearchResultType.Found,
            Elements = new List<CredentialDataElementDto>
            {
                new CredentialDataElementDto(IssuerSignedElement, issued.Payload, CredentialDataElementType.BinaryBase64)
            }
        };

        static Iso18013DateOnly Day(DateTime date) => new DateTimeOffset(date.Date, TimeSpan.Zero);

        /// <summary>
        /// The licence's data elements in the ISO and AAMVA namespaces, in the units ISO 18013-5
        /// gives them (height in cm, weight in kg, sex as ISO/IEC 5218).
        /// </summary>
        static IssuerSigned IssuerSignedFor(TestLicenseBase license)
        {
            var iso = new IsoIssuerSignedItems();
            void Add(string name, object value)
            {
                if (value != null)
                    iso.Values.Add(new IsoIssuerSignedItem { ElementIdentifier = name, ElementValue = value });
            }

            var today = DateTime.Today;
            var age = today.Year - license.DateOfBirth.Year;
            if (license.DateOfBirth.Date > today.AddYears(-age))
                age--;
            var issueDate = license.LicenseDocument?.IssueDate;
            var expiryDate = license.LicenseDocument?.ExpirationDate;

            Add(KnownDataElements.FamilyName, license.LastName);
            Add(KnownDataElements.GivenName, $"{license.FirstName} {license.MiddleName}".Trim());
            Add(KnownDataElements.BirthDate, Day(license.DateOfBirth));
            Add(KnownDataElements.AgeInYears, (uint)age);
            Add(KnownDataElements.BirthYear, (uint)license.DateOfBirth.Year);
            Add(KnownDataElements.AgeOver(18), age >= 18);
            Add(KnownDataElements.AgeOver(21), age >= 21);
            Add(KnownDataElements.IssueDate, issueDate == null ? null : Day(issueDate.Value));
            Add(KnownDataElements.ExpiryDate, expiryDate == null ? null : Day(expiryDate.Value));
            Add(KnownDataElements.IssuingCountry, "US");
            Add(KnownDataElements.IssuingJurisdiction, "US-" + license.State);
            Add(KnownDataElements.IssuingAuthority, iaca.GetBcCertificate().SubjectDN.GetValueList(Org.BouncyCastle.Asn1.X509.X509Name.O).Cast<string>().FirstOrDefault());
            Add(KnownDataElements.UnDistinguishingSign, "USA");
            Add(KnownDataElements.DocumentNumber, license.DriversLicenseNumber);
            Add(KnownDataElements.AdministrativeNumber, license.AuditNumber);
            Add(KnownDataElements.DrivingPrivileges, new List<DrivingPrivilege>
            {
                new DrivingPrivilege
                {
                    CategoryCode = license.LicenseClass,
                    IssueDate = issueDate == null ? null : Day(issueDate.Value),
                    ExpiryDate = expiryDate == null ? null : Day(expiryDate.Value)
                }
            });
            Add(KnownDataElements.Sex, license.SexType switch { "Male" => 1u, "Female" => 2u, _ => 0u });
            var height = Regex.Match(license.Height ?? "", @"(\d+)'\s*(\d+)");
            if (height.Success)
                Add(KnownDataElements.Height, (uint)Math.Round((int.Parse(height.Groups[1].Value) * 12 + int.Parse(height.Groups[2].Value)) * 2.54));
            if (int.TryParse(license.Weight, out var pounds))
                Add(KnownDataElements.Weight, (uint)Math.Round(pounds * 0.45359237));
            Add(KnownDataElements.ResidentAddress, $"{license.AddressLine1} {license.AddressLine2}".Trim());
            Add(KnownDataElements.ResidentCity, license.City);
            Add(KnownDataElements.ResidentState, license.State);
            Add(KnownDataElements.ResidentPostalCode, license.ZipCode);
            Add(KnownDataElements.ResidentCountry, "US");
            Add(KnownDataElements.Portrait, license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType != "ApplicantSignature" && m.Data != null)?.Data);
            Add(KnownDataElements.Signature, license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType == "ApplicantSignature" && m.Data != null)?.Data);

            var aamva = new AamvaIssuerSignedItems();
            aamva.Values.Add(new AamvaIssuerSignedItem { ElementIdentifier = KnownDataElements.DhsCompliance, ElementValue = license.IsRealID ? "F" : "N" });

            return new IssuerSigned { NameSpaces = new IssuerNameSpaces { MdlDataElements = iso, AamvaDataElements = aamva } };
        }
    }
}
