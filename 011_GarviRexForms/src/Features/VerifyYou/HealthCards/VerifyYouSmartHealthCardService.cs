/*
 * Turns a scanned numeric health-card QR code into a ScannedHealthCardDto and, when a key can be
 * found, checks its signature. VerifyHealthCard decodes the token and reads its header and
 * payload, returning null if either is missing. It then names each vaccine from the configured
 * known vaccinations and asks GetJwkDto for the issuer's key set, looking first in the configured
 * trusted issuers and then on the network. The key whose kid matches the header goes to
 * VerifyJwsSignature, which checks an ECDSA P-256 signature over SHA-256 with BouncyCastle.
 * Failures after decoding still return the unverified result, with JwsSignatureVerified left at
 * its default.
 */
namespace GarviRex.Forms.Features.VerifyYou.HealthCards
{
    using GarviRex.Common.Unified.Features.HealthCards;
    using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
    using GarviRex.Common.Unified.Extensions;
    using Newtonsoft.Json;
    using Org.BouncyCastle.Asn1.Nist;
    using Org.BouncyCastle.Asn1.X9;
    using Org.BouncyCastle.Crypto.Parameters;
    using Org.BouncyCastle.Math;
    using Org.BouncyCastle.Security;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;
    using Xamarin.Essentials;

    public class VerifyYouSmartHealthCardService
    {
        public async Task<ScannedHealthCardDto?> VerifyHealthCard(string numericQrCode)
        {
            var token = HealthCardEncoder.NumericToToken(numericQrCode);
            var header = HealthCardEncoder.GetJwkHeaderFromToken(token);

            if (header == null)
            {
                return null;
            }

            var jwsPayloadJson = HealthCardEncoder.TokenToDto(token);

            if (jwsPayloadJson == null)
            {
                return null;
            }

            var jwsPayloadDto = JsonConvert.DeserializeObject<JwsPayloadDto>(jwsPayloadJson);

            var vaccineData = jwsPayloadDto.GetVaccineData();

            foreach (var vaccine in vaccineData.Vaccines)
            {
                // Vaccines are matched by CVX code. A vaccine with no match, or a null
                // known-vaccinations list, gets an empty name rather than null.
                var vaccination = Configuration.App.ConfigState.KnownVaccinations?.FirstOrDefault(x => x.CVXCode == vaccine.Code);
                vaccine.Name = vaccination?.ShortName ?? string.Empty;
            }

            var result = new ScannedHealthCardDto()
            {
                IssuerUrl = jwsPayloadDto.iss,
                VaccinePatientDto = vaccineData
            };

            // With no trusted-issuer cache and no network there is no way to get a key, so the
            // unverified result returns early and IsOfflineScan keeps its default.
            if (Configuration.App.ConfigState.TrustedIssuers == null && Connectivity.NetworkAccess == NetworkAccess.None)
            {
                return result;
            }

            // When true, any check below relied only on the cached trusted issuers.
            result.IsOfflineScan = Connectivity.NetworkAccess == NetworkAccess.None;

            var jwkDto = await GetJwkDto(jwsPayloadDto, header);

            if (jwkDto == null)
            {
                return result;
            }

            // The kid is checked again here because a set downloaded by GetJwkDto is not checked
            // for this kid there.
            var signingKey = jwkDto.keys.FirstOrDefault(x => x.kid == header.kid);

            if (signingKey == null)
            {
                Configuration.App.Logger.LogError("Error Validating Health Card. Could not find signing key in issuer JWK set");
                return result;
            }

            result.JwsSignatureVerified = VerifyJwsSignature(token, signingKey);

            return result;
        }

        private async Task<JwkDto?> GetJwkDto(JwsPayloadDto jwsPayloadDto, JwsKey header)
        {
            // A cached set is used only if it holds the header's kid. Otherwise this falls through
            // to a fetch, so a key missing from the cache can still be found online.
            if (Configuration.App.ConfigState.TrustedIssuers!= null
                && Configuration.App.ConfigState.TrustedIssuers.TryGetValue(jwsPayloadDto.iss, out var jwkDto))
            {
                var key = jwkDto.keys.FirstOrDefault(x => x.kid == header.kid);

                if (key != null)
                {
                    return jwkDto;
                }
            }

            if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                return null;
            }

            var httpClient = new HttpClient();
            // The URL is built from the payload's iss claim plus the well-known JWKS path used by
            // SMART Health Cards.
            var url = $"{jwsPayloadDto.iss}/.well-known/jwks.json";
            HttpResponseMessage response;

            try
            {
                // Network failures raised as HttpRequestException are logged and become null, so
                // the caller returns the unverified result.
                response = await httpClient.GetAsync(url);
            }
            catch (HttpRequestException ex)
            {
                Configuration.App.Logger.LogException(ex);
                return null;
            }

            if (!response.IsSuccessStatusCode)
            {
                Configuration.App.Logger.LogError($"Error Validating Health Card. Could not retrieve JWK set from issuer " + url);
                return null;
            }

            return JsonConvert.DeserializeObject<JwkDto>(await response.Content.ReadAsStringAsync());
        }

        private bool VerifyJwsSignature(string token, JwkDto.Key signingKey)
        {
            // A compact JWS is header.payload.signature. The signed input is the first two parts
            // joined by a dot, still in base64url form, taken as ASCII bytes.
            var tokenParts = token.Split('.');
            var signature = HealthCardEncoder.DecodeUrlBase64(tokenParts[2]);
            var unsecuredPayload = Encoding.ASCII.GetBytes(tokenParts[0] + "." + tokenParts[1]);

            var ecP = NistNamedCurves.GetByName("P-256");
            var domainParameters = new ECDomainParameters(ecP.Curve, ecP.G, ecP.N, ecP.H, ecP.GetSeed());

            var signingKeyX = HealthCardEncoder.DecodeUrlBase64(signingKey.x);
            var signingKeyY = HealthCardEncoder.DecodeUrlBase64(signingKey.y);

            // Sign 1 reads the big-endian bytes as a non-negative number, so a coordinate whose
            // first byte is 0x80 or above is not taken as negative.
            var pubX = new BigInteger(1, signingKeyX);
            var pubY = new BigInteger(1, signingKeyY);

            try
            {
                var publicKey = new ECPublicKeyParameters(ecP.Curve.CreatePoint(pubX, pubY), domainParameters);

                // PLAIN-ECDSA takes the signature as raw r followed by s (64 bytes on P-256),
                // which is how JWS carries it, rather than as DER.
                var signer = SignerUtilities.GetSigner("SHA-256withPLAIN-ECDSA");
                signer.Init(false, publicKey);
                signer.BlockUpdate(unsecuredPayload, 0, unsecuredPayload.Length);
                return signer.VerifySignature(signature);
            }
            catch (System.Exception ex)
            {
                // An off-curve point or a malformed signature throws; it is logged and counted as
                // not verified.
                Configuration.App.Logger.LogException(ex);
                return false;
            }
        }
    }
}
