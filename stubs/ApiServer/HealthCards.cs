// Stand-in for the app's back end: the SMART Health Card issuer. A health card is the person's
// SMART Health Card JWS (a FHIR bundle of 009's types: the Patient and, for the holder of one of
// 009's health-card sample licences and the holder's dependents, the COVID-19 record it names;
// deflated and encoded with 009's HealthCardEncoder), signed ES256 with an issuer key made once and
// kept in the data folder. The issuer URL is the server's own address as the request reached it,
// and the key's public half is served at {iss}/.well-known/jwks.json, where a verifier fetches it.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.Credentials.Helpers;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using GarviRex.Common.Unified.Features.HealthCards.Fhir;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Immunizations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Observations;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Patients;
using GarviRex.Common.Unified.Features.HealthCards.Fhir.Shared;
using GarviRex.Common.Unified.Features.HealthCards.Shared;
using GarviRex.Common.Unified.TestData.Licenses;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace ApiServer
{
    public static class HealthCards
    {
        const CredentialType HealthCard = CredentialType.LAHealthCard;

        static ECDsa key;

        /// <summary>The key's JWK thumbprint (RFC 7638), the JWS header's kid.</summary>
        static string kid;

        public static void Init(string dataFolder)
        {
            var file = Path.Combine(dataFolder, "health-card-issuer-key.pem");
            key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            if (File.Exists(file))
                key.ImportFromPem(File.ReadAllText(file));
            else
                File.WriteAllText(file, key.ExportECPrivateKeyPem());
            var jwk = PublicKey();
            kid = HealthCardEncoder.EncodeUrlBase64(SHA256.HashData(Encoding.UTF8.GetBytes($"{{\"crv\":\"{jwk.crv}\",\"kty\":\"{jwk.kty}\",\"x\":\"{jwk.x}\",\"y\":\"{jwk.y}\"}}")));
        }

        static JwkDto.Key PublicKey()
        {
            var point = key.ExportParameters(false).Q;
            return new JwkDto.Key { crv = "P-256", kty = "EC", x = HealthCardEncoder.EncodeUrlBase64(point.X), y = HealthCardEncoder.EncodeUrlBase64(point.Y) };
        }

        public static void Map(WebApplication app)
        {
            app.MapGet("/.well-known/jwks.json", () =>
                Results.Text(JsonConvert.SerializeObject(Jwks(), new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), "application/json"));
        }

        /// <summary>The issuer's public key set.</summary>
        public static JwkDto Jwks()
        {
            var jwk = PublicKey();
            jwk.kid = kid;
            jwk.use = "sig";
            jwk.alg = "ES256";
            return new JwkDto { keys = new[] { jwk } };
        }

        /// <summary>
        /// The COVID-19 record of a holder of 009's health-card sample licences, as each one's name
        /// tells: doses of the first known vaccine (CovidVaccinationHelper) one short of, at, or one
        /// beyond the doses it needs, four weeks apart and the last a month ago; or a negative test
        /// alone, from yesterday or from a week ago (past the days a negative result is shown).
        /// Null for any other licence.
        /// </summary>
        static IFhirResource[] Records(string licenseNumber)
        {
            var vaccine = CovidVaccinationHelper.List[0];
            var doses = licenseNumber == SampleLicenseNumbers.SampleUserPartiallyVaccinated ? vaccine.RequiredDoses - 1
                : licenseNumber == SampleLicenseNumbers.SampleUserVaccinated ? vaccine.RequiredDoses
                : licenseNumber == SampleLicenseNumbers.SampleUserBoosterVaccinated ? vaccine.RequiredDoses + 1 : 0;
            var testedDaysAgo = licenseNumber == SampleLicenseNumbers.SampleUserTestResultsOnly ? 1 : licenseNumber == SampleLicenseNumbers.SampleUserTestResultsExpired ? 7 : 0;
            if (doses == 0 && testedDaysAgo == 0)
                return null;
            var records = Enumerable.Range(0, doses).Select(dose => (IFhirResource)new ImmunizationResource
            {
                resourceType = FhirResource.Type.Immunization,
                status = "completed",
                vaccineCode = new VaccineCode { coding = new[] { new Coding { system = "http://hl7.org/fhir/sid/cvx", code = vaccine.CVXCode } } },
                patient = new Patient { reference = "resource:0" },
                occurrenceDateTime = DateTime.UtcNow.Date.AddDays(-30 - 28 * (doses - 1 - dose)).ToString("yyyy-MM-dd")
            });
            if (testedDaysAgo > 0)
                records = records.Append(new ObservationResource
                {
                    resourceType = FhirResource.Type.Observation,
                    status = FhirResource.Status.Final,
                    valueCodeableConcept = new ValueCodeableConcept { coding = new[] { new Coding { system = FhirResource.System.SNOMED, code = FhirResource.Result.Negative } } },
                    effectiveDateTime = DateTime.UtcNow.AddDays(-testedDaysAgo).ToString("o")
                });
            return records.ToArray();
        }

        /// <summary>
        /// The SMART Health Card of a person: a Patient resource with the name and birth date, then
        /// the person's records.
        /// </summary>
        static string Jws(string issuer, string firstName, string middleName, string lastName, DateTime dateOfBirth, IFhirResource[] records)
        {
            var payload = new JwsPayloadDto
            {
                iss = issuer,
                nbf = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                vc = new JwsPayloadDto.Vc
                {
                    type = records.Length == 0 ? new[] { VerifiableCredentialTypes.HealthCard } : new[] { VerifiableCredentialTypes.HealthCard, VerifiableCredentialTypes.Covid19 },
                    credentialSubject = new JwsPayloadDto.Credentialsubject
                    {
                        fhirVersion = "4.0.1",
                        fhirBundle = new FhirResourceBundleDto
                        {
                            entry = records.Prepend(new PatientResource
                            {
                                resourceType = FhirResource.Type.Patient,
                                name = new[] { new Name { family = lastName, given = new[] { firstName, middleName }.Where(n => !string.IsNullOrEmpty(n)).ToArray() } },
                                birthDate = dateOfBirth.ToString("yyyy-MM-dd")
                            }).Select((resource, index) => new Entry { fullUrl = $"resource:{index}", resource = resource }).ToArray()
                        }
                    }
                }
            };
            var json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            using var deflated = new MemoryStream();
            using (var deflate = new DeflateStream(deflated, CompressionLevel.Optimal, true))
                deflate.Write(json);
            var header = JsonConvert.SerializeObject(new JwsKey { zip = "DEF", alg = "ES256", kid = kid });
            var signed = HealthCardEncoder.EncodeUrlBase64(Encoding.UTF8.GetBytes(header)) + "." + HealthCardEncoder.EncodeUrlBase64(deflated.ToArray());
            var signature = key.SignData(Encoding.ASCII.GetBytes(signed), HashAlgorithmName.SHA256, DSASignatureFormat.IeeeP1363FixedFieldConcatenation);
            return signed + "." + HealthCardEncoder.EncodeUrlBase64(signature);
        }

        static CredentialDto Result(ProvisionCredentialDto dto, SearchHealthCardResponseType type, string message)
            => KeptCredentials.Result(HealthCard, dto.Ownership, type.ToString(), message, CredentialSearchResultType.NotFound);

        /// <summary>
        /// The user's own card is the linked licence's holder; a dependent's is the typed person,
        /// with the guardian fields naming the linked licence, and the linked licence's records. A
        /// card named by ReferenceId is issued again for the person on it.
        /// </summary>
        public static object Provision(Call call, User user, ProvisionCredentialDto dto)
        {
            string Given(string name) => dto.Elements?.GetElementValue(name)?.Trim() ?? "";
            bool Same(string a, string b) => string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
            var license = Licenses.LinkedLicense(user);
            if (license == null || !Same(Given("DriversLicenseNumber"), license.DriversLicenseNumber))
                return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.NotFound, HealthCardErrorMessages.NotFound));

            var kept = user.Credentials.FirstOrDefault(c => !c.Removed && c.Type == (int)HealthCard &&
                (dto.ReferenceId is Guid id ? c.Id == id : dto.Ownership == Ownership.Self && KeptCredentials.ToDto(c).Ownership == Ownership.Self));
            var ownership = kept == null ? dto.Ownership : KeptCredentials.ToDto(kept).Ownership;
            string firstName, middleName, lastName;
            DateTime dateOfBirth;
            var records = Records(license.DriversLicenseNumber) ?? Array.Empty<IFhirResource>();
            if (dto.ReferenceId != null)
            {
                if (kept == null)
                    return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.NotFound, HealthCardErrorMessages.NotFound));
                var person = KeptCredentials.ToDto(kept).Elements;
                (firstName, middleName, lastName) = (person.GetElementValue("FirstName"), person.GetElementValue("MiddleName"), person.GetElementValue("LastName"));
                KeptCredentials.TryParseDate(person.GetElementValue("DateOfBirth"), out dateOfBirth);
            }
            else if (dto.Ownership == Ownership.Self)
            {
                if (!Same(Given("AuditNumber"), license.AuditNumber) || !Same(Given("FirstName"), license.FirstName) || !Same(Given("LastName"), license.LastName))
                    return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.NotFound, HealthCardErrorMessages.NotFound));
                if (records.Length == 0)
                    return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.NotFound, HealthCardErrorMessages.NotFound));
                (firstName, middleName, lastName, dateOfBirth) = (license.FirstName, license.MiddleName, license.LastName, license.DateOfBirth);
            }
            else
            {
                if (!Same(Given("GuardianDriversLicenseNumber"), license.DriversLicenseNumber) || !Same(Given("GuardianFirstName"), license.FirstName) || !Same(Given("GuardianLastName"), license.LastName))
                    return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.GuardianNotFound, HealthCardErrorMessages.GuardianNotFound));
                if (records.Length == 0 || Given("FirstName") == "" || Given("LastName") == "" || !KeptCredentials.TryParseDate(Given("DateOfBirth"), out dateOfBirth))
                    return Credentials.Encrypted(call, Result(dto, SearchHealthCardResponseType.NotFound, HealthCardErrorMessages.DependentNotFound));
                (firstName, middleName, lastName) = (Given("FirstName"), null, Given("LastName"));
            }

            var issuer = $"{call.Http.Request.Scheme}://{call.Http.Request.Host}";
            var credential = new CredentialDto
            {
                Number = license.DriversLicenseNumber,
                Type = HealthCard,
                Ownership = ownership,
                CredentialSearchResultType = CredentialSearchResultType.Found
            };
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("SearchResponseType", SearchHealthCardResponseType.Found.ToString()));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("JWS", Jws(issuer, firstName, middleName, lastName, dateOfBirth, records)));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("FirstName", firstName));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("MiddleName", middleName));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("LastName", lastName));
            credential.Elements.AddOrUpdateElement(new CredentialDataElementDto("DateOfBirth", dateOfBirth.ToString("yyyy-MM-dd"), CredentialDataElementType.Date));
            return Credentials.Encrypted(call, KeptCredentials.Keep(user, kept?.Id, credential));
        }
    }
}
