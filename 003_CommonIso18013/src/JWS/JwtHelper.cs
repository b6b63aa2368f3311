/*
 * Builds and checks compact JWS tokens whose signing certificate travels inside the header's x5c
 * field. Encoding writes the header and payload as JSON, converts each to base64url, signs the
 * ASCII "header.payload" text with the certificate, and appends the signature. Decoding reverses
 * these steps in a fixed order: split the token, read the header, build the certificate, ask the
 * trust provider, verify the signature, then read the body. The first step that fails returns a
 * DecodeResult carrying an error message.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using Common.Iso18013.Certificates;

namespace Common.Iso18013.JWS
{
    public static class JwtHelper
    {


        /// <summary>
        /// An error message or a decoded value. TrustResult is set only through the constructors,
        /// so results from before the trust check leave it null.
        /// </summary>
        public class DecodeResult<T>
        {
            public DecodeResult(string errorMessage)
            {
                ErrorMessage = errorMessage;
            }

            public DecodeResult(string errorMessage, TrustResult trustResult)
            {
                ErrorMessage = errorMessage;
                TrustResult = trustResult;
            }

            public DecodeResult(T data, TrustResult trustResult)
            {
                Result = data;
                TrustResult = trustResult;
            }

            public string ErrorMessage { get; set; }
            public T Result { get; set; }
            public TrustResult TrustResult { get; }
        }

        public static string EncodeAndSignX5cJwt<T>(T payload, ICertificateHelper certificate, JsonSerializerSettings settings = null)
        {
            var certBytes = certificate.ExportCert();
            // The JWS alg name comes from the certificate's signature algorithm OID. For
            // certificates that are not ECDSA, GetAlg throws before any token text is built.
            var alg = GetAlg(certificate.GetBcCertificate().SigAlgOid);

            var header = new Header { x5c = certBytes, alg = alg, typ = "JWT" };

            StringBuilder jwtBuilder = new StringBuilder();
            jwtBuilder.Append(EncodeUrlBase64(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(header, settings))));
            jwtBuilder.Append(".");
            jwtBuilder.Append(EncodeUrlBase64(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload,settings))));

            // The signature covers the ASCII bytes of the first two base64url segments joined by a
            // dot, which is exactly what DecodeAndVerifyX5cJwt rebuilds as dataToVerify.
            byte[] dataToSign = Encoding.ASCII.GetBytes(jwtBuilder.ToString());

            byte[] signature = certificate.SignData(dataToSign);

            jwtBuilder.Append(".");
            jwtBuilder.Append(EncodeUrlBase64(signature));

            return jwtBuilder.ToString();
        }

        public static DecodeResult<T> DecodeAndVerifyX5cJwt<T>(string jwt, IIssuingAuthorityTrustProvider trustProvider, JsonSerializerSettings settings = null) where T : class, new()
        {

            // A compact JWS has exactly three dot-separated parts: header, payload and signature.
            // Any other count is rejected before decoding anything.
            var parts = jwt.Split('.');
            if (parts.Length != 3)
            {
                return new DecodeResult<T>("Doesn't look like a JWT");
            }

            Header header;
            try
            {
                header = JsonConvert.DeserializeObject<Header>(Encoding.UTF8.GetString(DecodeUrlBase64(parts[0])));
            }
            catch(System.Exception ex)
            {
                return new DecodeResult<T>("Invalid Header: " + ex.Message);
            }
            if (header == null)
            {
                return new DecodeResult<T>("Invalid Header");
            }

            if (header.x5c == null || header.x5c.Length < 1)
            {
                return new DecodeResult<T>("Missing x5c header");
            }

            // Only support x5c for now
            ICertificateHelper certificate;
            try
            {
                certificate = new BcCertificateHelper(header.x5c);
            }
            catch(System.Exception ex)
            {
                return new DecodeResult<T>("Invalid x5c: " + ex.Message);
            }
            var trustResult = trustProvider.IsTrustedForJwt(certificate);
            // Any trust error other than UnknownIssuingAuthority stops decoding and returns the
            // trust result with the error. UnknownIssuingAuthority and null fall through to the
            // signature check, so a successful result can still carry an unknown issuer, and
            // callers must inspect TrustResult.
            switch (trustResult.TrustError)
            {
                default:
                    return new DecodeResult<T>(trustResult.TrustError.ToString() + " " + certificate, trustResult);
                case TrustError.Invalid:
                    return new DecodeResult<T>("Cert failed validation", trustResult);
                case TrustError.Revoked:
                    return new DecodeResult<T>("Cert was revoked", trustResult);
                case TrustError.Undetermined:
                    return new DecodeResult<T>("Cert validity could not be determined", trustResult);
                case TrustError.UnknownIssuingAuthority:
                    break;
                case null:
                    break;
            }

            // Rebuilds the signing input from the received base64url text exactly as sent, rather
            // than re-encoding decoded JSON, so the bytes match what was signed.
            byte[] dataToVerify = Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]);
            byte[] signature = DecodeUrlBase64(parts[2]);
            if (!certificate.VerifyData(dataToVerify, signature))
            {
                return new DecodeResult<T>("JWT signature could not be verified");
            }

            try
            {
                // The body is read only after the signature is verified. A successful result
                // carries the same trust result that let the check continue.
                return new DecodeResult<T>(JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(DecodeUrlBase64(parts[1]))), trustResult);
            }
            catch(System.Exception ex)
            {
                return new DecodeResult<T>("Invalid Body: " + ex.Message);
            }
        }

        /// <summary>
        /// Maps the ECDSA-with-SHA256, SHA384 and SHA512 OIDs to ES256, ES384 and ES512. Any other
        /// OID throws NotSupportedException.
        /// </summary>
        private static string GetAlg(string oid)
        {
            switch (oid)
            {
                case "1.2.840.10045.4.3.2": return "ES256";
                case "1.2.840.10045.4.3.3": return "ES384";
                case "1.2.840.10045.4.3.4": return "ES512";
                default: throw new System.NotSupportedException("Signature Algorithm " + oid + " is not supported by ISO/IEC DIS 18013-5:2020(E)");
            }
        }


        private static byte[] DecodeUrlBase64(string s)
        {
            // Turns base64url back into standard base64 and pads it to a multiple of four. For
            // example, "AA" becomes "AA==" and "abc" becomes "abc=", because the padded length is
            // 4 * ((length + 3) / 4).
            s = s.Replace('-', '+').Replace('_', '/').PadRight(4 * ((s.Length + 3) / 4), '=');
            return Convert.FromBase64CharArray(s.ToCharArray(), 0, s.Length);
        }

        private static string EncodeUrlBase64(byte[] bytes)
        {
            // Produces unpadded base64url. For example, one zero byte gives "AA==" and is then
            // trimmed to "AA".
            return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
        }

        private class Header
        {
            public string alg { get; set; }
            public string typ { get; set; }

            public byte[] x5c { get; set; }
        }

    }
}
