/*
 * Base for signed calls that carry typed Data: the constructor copies seven signature fields from
 * an ISignedRequest and leaves Data unset, and a null request throws on the first read.
 */
namespace GarviRex.Common.Unified.Features.Credentials.Network
{
    public abstract class SignedExecution<T> : SignedRequest<T>
    {
        protected SignedExecution(ISignedRequest request)
        {
            Created = request.Created;
            Json = request.Json;
            IntendedResource = request.IntendedResource;
            Nonce = request.Nonce;
            PublicKey = request.PublicKey;
            SignatureBase64 = request.SignatureBase64;
            UnprotectedJson = request.UnprotectedJson;
        }

        public T Data { get; set; }
    }
}
