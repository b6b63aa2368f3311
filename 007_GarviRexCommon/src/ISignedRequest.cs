/*
 * Signed request envelope: a JSON payload, the target resource, a Guid nonce, the creation time, a
 * public key and a Base64 signature.
 */
using System;

namespace GarviRex.Common
{
    public interface ISignedRequest
    {
        string PublicKey { get; set; }
        string Json { get; set; }
        string IntendedResource { get; set; }
        Guid Nonce { get; set; }
        DateTimeOffset Created { get; set; }
        string SignatureBase64 { get; set; }
    }
}
