/*
 * Turns a cached credential into an MdlProvision. It reads the credential's JSON, extracts the
 * base64 issuer-signed CBOR, and takes the expiry from the embedded mobile security object.
 */
using System;
using System.Linq;
using Common.Cbor;
using Common.Cbor.Deserialization;
using Common.Iso18013.COSE;
using Common.Iso18013.OfflineRetrieval.Mso;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Data;
using Newtonsoft.Json;

namespace GarviRex.Forms.Features.Mdl.Services;

public class MdlMapperService : IMdlMapperService
{
    private readonly ICborDeserializer cborDeserializer;

    public MdlMapperService(ICborDeserializer cborDeserializer)
    {
        this.cborDeserializer = cborDeserializer;
    }

    /// <inheritdoc/>
    public MdlProvision MapCredentialToMdl(CredentialCacheModel model)
    {
        // A missing model, empty data, or no usable Base64IssuerSignedData element all give null.
        if (model == null || string.IsNullOrEmpty(model.Data))
        {
            return null;
        }

        var credentialResult = JsonConvert.DeserializeObject<CredentialDto>(model.Data);

        var issuerSignedData = credentialResult?.Elements
            .FirstOrDefault(x => x.Name == "Base64IssuerSignedData");

        if (string.IsNullOrWhiteSpace(issuerSignedData?.Value))
        {
            return null;
        }

        try
        {
            var issuerSignedBytes = Convert.FromBase64String(issuerSignedData.Value);

            var issuerSigned = cborDeserializer.Deserialize<global::Common.Iso18013.OfflineRetrieval.Response.IssuerSigned>(issuerSignedBytes);

            // The IssuerAuth payload is CBOR wrapping further CBOR bytes, so it is decoded twice:
            // first to the wrapper, then the wrapper's Data to the security object.
            var encodedMso = cborDeserializer.Deserialize<DoubleEncodedCborBytes>(issuerSigned.IssuerAuth.Payload);

            var mso = cborDeserializer.Deserialize<MobileSecurityObject>(encodedMso.Data);

            return new()
            {
                IssuerSigned = issuerSigned,
                ExpiresUtc = mso.ValidityInfo.ValidUntil,
            };
        }
        catch (Exception ex)
        {
            // Bad base64 or CBOR is logged and reported as null, the same as missing data.
            App.Logger.LogException(ex);
            return null;
        }
    }
}
