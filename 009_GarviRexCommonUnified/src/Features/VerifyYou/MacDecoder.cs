/*
 * Checks a VerifyYou code. It turns the text into bytes, reads the two-byte schema and four-byte
 * secret id, fetches that id's 64-byte key from the shared-secret provider, and verifies the
 * trailing 32-byte HMAC-SHA256. Failures come back as a DecodedVerifyYouMessage with ErrorType and
 * ErrorMessage set; a wrong key length is the case here that throws instead. The reader stays open
 * and positioned after the header, so the caller can go on to read the timestamp and scope fields
 * with ReadDateTimeOffset and ReadUInt16. Dispose closes the stream and reader.
 */
using System;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Common.Iso18013.Util;
using GarviRex.Common.Unified.Encoders;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class MacDecoder : IDisposable
    {
        private readonly ISharedSecretProvider sharedSecretProvider;
        /// <summary>
        /// Created by InitFromBytes and deliberately left open, so the Read methods continue after
        /// the header. Null until a message of at least six bytes is loaded.
        /// </summary>
        private MemoryStream sourceStream;
        private BinaryReader sourceReader;

        public MacDecoder(ISharedSecretProvider sharedSecretProvider)
        {
            this.sharedSecretProvider = sharedSecretProvider;
        }

        /// <summary>
        /// Set only after the six-byte minimum passes, so it stays 0 when decoding stops earlier.
        /// VerifyYouProvider relies on this to decide whether the timestamp and scopes can be read.
        /// </summary>
        public int BytesReceived { get; private set; }

        public DateTimeOffset ReadDateTimeOffset()
        {
            // Reads four bytes as an unsigned little-endian count of seconds since the Unix epoch,
            // matching MacEncoder's Write(DateTimeOffset). It needs InitFromBytes to have created
            // the reader and consumed the header first.
            return DateTimeOffset.FromUnixTimeSeconds(sourceReader.ReadUInt32());
        }

        public ushort ReadUInt16()
        {
            return sourceReader.ReadUInt16();
        }

        /// <summary>
        /// Matches strings made only of digits. Such a string is always decoded as base 10, even if
        /// it would also be valid base64url.
        /// </summary>
        private static readonly Regex Base10Regex = new Regex("^[0-9]+$");

        /// <summary>
        /// Chooses the decoder from the text itself. Every decode that succeeds ends in
        /// InitFromBytes, so its length, secret and MAC checks apply whichever encoding was used.
        /// </summary>
        public DecodedVerifyYouMessage InitFromMixed(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }

            if (Base10Regex.IsMatch(message))
            {
                return InitFromBase10(message);
            }

            return InitFromBase64(message);
        }

        public DecodedVerifyYouMessage InitFromBase64(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }

            byte[] decodedMessage;

            try
            {
                decodedMessage = Base64UrlEncoder.DecodeBytes(message);
            }
            catch (Exception)
            {
                // Any decoding exception becomes InvalidDataEncoding with secret id -1, since no
                // id could be read.
                return Error(InternalVerifyYouErrorType.InvalidDataEncoding, "This VerifyYou code is invalid.", -1);
            }

            return InitFromBytes(decodedMessage);
        }

        public DecodedVerifyYouMessage InitFromBase10(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }
            byte[] decodedMessage;

            try
            {
                decodedMessage = Base10Encoder.Decode(message);
            }
            catch (Exception)
            {
                return Error(InternalVerifyYouErrorType.InvalidDataEncoding, "This VerifyYou code is invalid.", -1);
            }

            return InitFromBytes(decodedMessage);
        }

        public DecodedVerifyYouMessage InitFromBytes(byte[] message)
        {
            // Six bytes is the header (two-byte schema plus four-byte id). Shorter input cannot
            // even yield an id, hence -1.
            if (message == null || message.Length < 6)
            {
                return Error(InternalVerifyYouErrorType.InvalidDataLength, "This VerifyYou code is invalid.", -1);
            }

            BytesReceived = message.Length;

            // The stream is read-only and kept in a field rather than disposed here, so its
            // position survives after this method returns.
            sourceStream = new MemoryStream(message, false);
            sourceReader = new BinaryReader(sourceStream, Encoding.UTF8);

            var schemaVersion = sourceReader.ReadUInt16();
            var deviceSecretId = sourceReader.ReadInt32();

            // Only schema 1 is accepted, and its length is fixed: 2 (schema) + 4 (id) + 4
            // (timestamp) + 2 (scopes) + 32 (MAC) = 44 bytes, the layout VerifyYouProvider.Encode
            // writes. The id is already known at this point, so the error carries it.
            if (schemaVersion != 1 || message.Length != 44)
            {
                return Error(InternalVerifyYouErrorType.InvalidDataLength, "This VerifyYou code is invalid.", deviceSecretId);
            }

            var secretResult = sharedSecretProvider.GetSecretById(deviceSecretId);

            // A non-blank ErrorMessage from the provider is passed through with the provider's own
            // error type. SecretKey is used only when no message is set.
            if (!string.IsNullOrWhiteSpace(secretResult.ErrorMessage))
            {
                return Error(secretResult.ErrorType, secretResult.ErrorMessage, deviceSecretId);
            }

            var cipherKey = secretResult.SecretKey;
            // This throws rather than returning an error result. VerifyYouProvider.Decode catches
            // only EndOfStreamException, so this exception reaches its caller.
            if (cipherKey.Length != 64)
            {
                throw new Exception("Expected key to be 64 bytes");
            }

            /*
             * macs aren't randomized - the same message and key will generate the same data
             * This causes an issue where a malicious party could just wrap an
             * authentic message with a bogus one, but it's not a concern in our scenario since
             * we're not communicating sensitive data that could retransmitted via this mechanism
             *
             * The computed mac and the provided mac are both hashed once more before they are compared.
             */
            using (var hmac = new HMACSHA256(cipherKey))
            {
                var macSizeInBytes = 32;
                // For 44 bytes the boundary is 44 - 32 = 12: bytes 0-11 are the signed header,
                // timestamp and scopes, and bytes 12-43 are the MAC.
                var macBoundary = message.Length - macSizeInBytes;
                var macMaterial = new byte[macBoundary];
                Array.Copy(message, macMaterial, macMaterial.Length);

                var computedMac = hmac.ComputeHash(macMaterial);
                var providedMac = message.Skip(macBoundary).ToArray();

                computedMac = hmac.ComputeHash(computedMac);
                providedMac = hmac.ComputeHash(providedMac);

                var macOk = computedMac.SequenceEqual(providedMac) && providedMac.Length == computedMac.Length;
                if (!macOk)
                {
                    // A tampered code and a code made with a different key both land here, because
                    // either way the MACs differ.
                    return Error(InternalVerifyYouErrorType.MessageTampered, "It appears this VerifyYou code has been tampered with.", deviceSecretId);
                }
            }

            // Success sets only DeviceSecretId. Generated and VerifyYouDataScopesFlags are filled
            // in afterwards by VerifyYouProvider from the still-open reader.
            return new DecodedVerifyYouMessage { DeviceSecretId = deviceSecretId };
        }

        private static DecodedVerifyYouMessage Error(InternalVerifyYouErrorType errorType, string errorMessage, int deviceSecretId)
        {
            return new DecodedVerifyYouMessage { ErrorMessage = errorMessage, DeviceSecretId = deviceSecretId, ErrorType = errorType };
        }

        public void Dispose()
        {
            sourceStream?.Dispose();
            sourceReader?.Dispose();

            // Nulling the fields makes a second Dispose do nothing.
            sourceStream = null;
            sourceReader = null;
        }
    }
}
