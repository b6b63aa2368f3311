/*
 * Checks and unpacks a 44-byte VerifyYou code built by MacEncoder. A string of only digits is read
 * as Base10 and anything else as Base64 URL, and both routes end in InitFromBytes. That method
 * reads the version and the device secret id, fetches the device's 64-byte secret, and checks an
 * HMAC-SHA256 over the first 12 bytes against the 32-byte MAC that closes the message. It leaves
 * its reader at offset 6, so the caller then reads the timestamp and scopes with
 * ReadDateTimeOffset and ReadUInt16 and disposes the decoder afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using GarviRex.Common.Encoders;
using System.Text.RegularExpressions;

namespace GarviRex.Common.Features.VerifyYou {
    public class MacDecoder : IDisposable {
        private readonly ISharedSecretProvider sharedSecretProvider;
        /// <summary>
        /// InitFromBytes creates these over the received bytes and Dispose releases them. They are
        /// null before that, so the Read methods throw if called first.
        /// </summary>
        private MemoryStream sourceStream;
        private BinaryReader sourceReader;

        public MacDecoder(ISharedSecretProvider sharedSecretProvider)
        {
            this.sharedSecretProvider = sharedSecretProvider;
        }

        /// <summary>
        /// Set only once a byte array passes the length-6 check, so it stays 0 on a fresh decoder
        /// when decoding failed earlier.
        /// </summary>
        public int BytesReceived { get; private set; }

        /// <summary>
        /// Matches strings made only of the digits 0 to 9, so such an input always takes the Base10
        /// path.
        /// </summary>
        static readonly Regex Base10Regex = new Regex("^[0-9]+$");

        /// <summary>
        /// Reads four little-endian bytes as Unix seconds. Called right after InitFromBytes, it
        /// reads offsets 6 to 9.
        /// </summary>
        public DateTimeOffset ReadDateTimeOffset()
        {
            return DateTimeOffset.FromUnixTimeSeconds(this.sourceReader.ReadUInt32());
        }

        public UInt16 ReadUInt16()
        {
            return this.sourceReader.ReadUInt16();
        }

        /// <summary>
        /// Blank input fails with device id -1, because no id can be read yet.
        /// </summary>
        public DecodedVerifyYouMessage InitFromMixed(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }
            if (Base10Regex.IsMatch(message)) {
                return this.InitFromBase10(message);
            }
            return this.InitFromBase64(message);
        }

        public DecodedVerifyYouMessage InitFromBase64(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }

            byte[] bytes;
            try {
                bytes = Base64UrlEncoder.DecodeBytes(message);
            }
            catch (Exception) {
                return Error(InternalVerifyYouErrorType.InvalidDataEncoding, "This VerifyYou code is invalid.", -1);
            }
            return this.InitFromBytes(bytes);
        }

        public DecodedVerifyYouMessage InitFromBase10(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) {
                return Error(InternalVerifyYouErrorType.NullOrEmptyCode, "This VerifyYou code is invalid.", -1);
            }

            byte[] bytes;
            try {
                bytes = Base10Encoder.Decode(message);
            }
            catch (Exception) {
                return Error(InternalVerifyYouErrorType.InvalidDataEncoding, "This VerifyYou code is invalid.", -1);
            }
            return this.InitFromBytes(bytes);
        }

        public DecodedVerifyYouMessage InitFromBytes(byte[] message)
        {
            // Six bytes are the fewest needed to read the version and the device id that follow.
            if (message is null || message.Length < 6) {
                return Error(InternalVerifyYouErrorType.InvalidDataLength, "This VerifyYou code is invalid.", -1);
            }

            this.BytesReceived = message.Length;

            this.sourceStream = new MemoryStream(message, false);
            this.sourceReader = new BinaryReader(this.sourceStream, Encoding.UTF8);


            var version = this.sourceReader.ReadUInt16();
            var deviceSecretId = this.sourceReader.ReadInt32();

            // Version 1 holds 2 version bytes, 4 id bytes, 4 timestamp bytes and 2 scope bytes, 12
            // in all, plus a 32-byte MAC, which gives 44.
            if (version != 1 || message.Length != 44)
            {
                return Error(InternalVerifyYouErrorType.InvalidDataLength, "This VerifyYou code is invalid.", 
                    deviceSecretId);
            }
            // fetch the shared secret and check the mac
            var secretResult = this.sharedSecretProvider.GetSecretById(deviceSecretId);
            // A failed lookup passes on the provider's own message and error type.
            if (!string.IsNullOrWhiteSpace(secretResult.ErrorMessage)) {
                return Error(secretResult.ErrorType, secretResult.ErrorMessage, deviceSecretId);
            }
            var secret = secretResult.SecretKey;

            // A secret of the wrong length throws here instead of returning an error result.
            if (secret.Length != 64) {
                throw new Exception("Expected key to be 64 bytes");
            }

            using (var shaAlg = new HMACSHA256(secret)) {
                // For 44 bytes, the MAC covers bytes 0 to 11 and the received MAC is bytes 12 to
                // 43.
                var encodedDataLength = 32;
                var fullMessageLength = message.Length;
                var fullMessageMinusHash = fullMessageLength - encodedDataLength;
                // Take the data aside for the double has
                var hashSource = new byte[message.Length - encodedDataLength];
                Array.Copy(message, hashSource, hashSource.Length);

                var first = shaAlg.ComputeHash(hashSource);

                // and also prepare the values for double-hashing the received recipe
                var second = message.Skip(fullMessageMinusHash).ToArray();

                // complete the double hashing 
                first = shaAlg.ComputeHash(first);
                // Both sides are hashed once more with the same key, so they match when the
                // received MAC equals HMAC(secret, data). The comparison then runs over these
                // derived values.
                second = shaAlg.ComputeHash(second);

                if (!first.SequenceEqual(second) || second.Length != first.Length) {
                    return Error(InternalVerifyYouErrorType.MessageTampered, 
                        "It appears this VerifyYou code has been tampered with.", 
                        deviceSecretId);
                }
            }
            // On success only DeviceSecretId is set; the caller fills in the timestamp and the
            // scopes.
            return new DecodedVerifyYouMessage {
                DeviceSecretId = deviceSecretId,
            };
        }

        private static DecodedVerifyYouMessage Error(InternalVerifyYouErrorType errorType, string errorMessage, int deviceSecretId)
        {
            return new DecodedVerifyYouMessage {
                ErrorMessage = errorMessage,
                DeviceSecretId = deviceSecretId,
                ErrorType = errorType
            };
        }

        /// <summary>
        /// Both fields are cleared after disposal, so a second call to Dispose does nothing more.
        /// </summary>
        public void Dispose()
        {
            this.sourceStream?.Dispose();
            this.sourceReader?.Dispose();
            this.sourceStream = null;
            this.sourceReader = null;
        }
    }
}
