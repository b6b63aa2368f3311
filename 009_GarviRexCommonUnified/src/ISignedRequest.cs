using System;

namespace GarviRex.Common.Unified
{
    /// <summary>
    /// Json holds the exact text that was signed, so it must pass through unchanged. Reformatting
    /// or re-serializing it changes the bytes, and the signature no longer matches. PublicKey
    /// travels alongside but is outside the signed content.
    /// </summary>
    public interface ISignedRequest
    {
        /// <summary>
        /// The public key of key pair used to calculate the signature. While the 
        /// public key is passed it is not part of the signature.
        /// </summary>
        string PublicKey { get; set; }

        /// <summary>
        /// The preserved string representation of the signed json message
        /// </summary>
        string Json { get; set; }

        /// <summary>
        /// The ResourceId this request is to authorize for copy protection purposes
        /// </summary>
        string IntendedResource { get; set; }

        /// <summary>
        /// A unqiue value for each request. Provides replay proetction.
        /// </summary>
        Guid Nonce { get; set; }

        /// <summary>
        /// A property used to assert when the object was created.  Restricts the window
        /// of time that the request is valid to help protect against replay attacks.
        /// </summary>
        DateTimeOffset Created { get; set; }

        /// <summary>
        /// The signature for the request as a Base 64 encoded string
        /// </summary>
        string SignatureBase64 { get; set;  }

        /// <summary>
        /// The deserialized representation of the Json message
        /// </summary>
        string UnprotectedJson { get; set;  }
    }
}
