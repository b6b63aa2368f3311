/*
 * Issues and checks VerifyYou codes. Encode looks up the device secret, writes version 1, the
 * device id, the current time and the data scopes into a MacEncoder, and returns its text. Decode
 * runs the code through a fresh MacDecoder and reads the embedded time and scopes. It rejects a
 * code whose age exceeds the configured span, or one whose nonce the secret provider refuses.
 * CurrentTimeFunc and EncodeMode are static, so changing either affects every instance.
 */
using System;
using System.IO;

namespace GarviRex.Common.Features.VerifyYou
{
    public class VerifyYouProvider {
        private readonly ISharedSecretProvider sharedSecretProvider;
        /// <summary>
        /// The largest allowed gap between a code's embedded time and now, in either direction.
        /// </summary>
        private readonly TimeSpan setting;
        /// <summary>
        /// A static clock read by both Encode and Decode; replacing it changes the time seen by
        /// every instance.
        /// </summary>
        public static Func<DateTimeOffset> CurrentTimeFunc = () => DateTimeOffset.UtcNow;
        public static EncodeMode EncodeMode { get; set; } = EncodeMode.Base10;

        public VerifyYouProvider(ISharedSecretProvider sharedSecretProvider, TimeSpan setting)
        {
            this.sharedSecretProvider = sharedSecretProvider;
            this.setting = setting;
        }

        public DecodedVerifyYouMessage Decode(string message)
        {            
            using (var macDecoder = new MacDecoder(this.sharedSecretProvider))
            {
                // Only EndOfStreamException becomes an error result with device id -1. Other
                // exceptions, such as the decoder's wrong-key-length exception, propagate.
                try
                {
                    return DecodeMessage(message, macDecoder);
                }
                catch (EndOfStreamException)
                {
                    return new DecodedVerifyYouMessage
                    {
                        ErrorMessage = "This VerifyYou code is invalid.",
                        DeviceSecretId = -1,
                        ErrorType = InternalVerifyYouErrorType.UnhandledError
                    };
                }
            }
        }

        private DecodedVerifyYouMessage DecodeMessage(string message, MacDecoder macDecoder)
        {
            var result = macDecoder.InitFromMixed(message);

            TimeSpan timeDiff = default(TimeSpan);
            DateTimeOffset generationTime = default(DateTimeOffset);

            // These values are read even when the result already holds an error, so Generated and
            // the scopes are filled for any code of at least 16 bytes, tampered ones included.
            if (macDecoder.BytesReceived >= 16)
            {
                generationTime = macDecoder.ReadDateTimeOffset();
                // Duration makes the gap absolute. With a 5-minute setting, a code from 10:00
                // checked at 10:07 gives 7 minutes and fails, and so does a code dated 10:07
                // checked at 10:00.
                timeDiff = (CurrentTimeFunc() - generationTime).Duration();
                result.Generated = generationTime;
                result.VerifyYouDataScopesFlags = (VerifyYouDataScopes)macDecoder.ReadUInt16();
            }

            if (!string.IsNullOrWhiteSpace(result.ErrorMessage))
            {
                return result;
            }


            if (timeDiff > this.setting)
            {
                return DecodeError(InternalVerifyYouErrorType.TimeDrift ,
                    "It looks like this is an old VerifyYou code - " +
                    "make sure their phone's time is accurate.",
                    result.DeviceSecretId);
            }

            // The nonce is the generation time's ticks together with the device id. The time has
            // whole-second resolution, so two codes from one device in the same second carry the
            // same nonce.
            if (!this.sharedSecretProvider.ValidNonce(generationTime.Ticks, result.DeviceSecretId))
            {
                return DecodeError(InternalVerifyYouErrorType.CodeReuse,
                    "It looks like this VerifyYou has been used previously.",
                    result.DeviceSecretId);
            }

            return result;
        }

        public EncodedVerifyYouMessage Encode(int deviceSecretId, VerifyYouDataScopes datasScopes)
        {
            var secretResult = this.sharedSecretProvider.GetSecretById(deviceSecretId);
            // A lookup error returns only its message; a secret of the wrong length makes
            // MacEncoder throw.
            if (!string.IsNullOrWhiteSpace(secretResult.ErrorMessage)) {
                return EncodeError(secretResult.ErrorMessage);
            }

            var secret = secretResult.SecretKey;

            using (var mac = new MacEncoder(secret, EncodeMode))
            {

                mac.Write((UInt16)1); //version indicator
                mac.Write(deviceSecretId);
                // The encoded time comes from the same static clock that Decode later compares
                // against.
                mac.Write(VerifyYouProvider.CurrentTimeFunc());
                mac.Write((UInt16)datasScopes);

                var encodedValue = mac.AsBase64String();

                return new EncodedVerifyYouMessage {
                    EncodedValue = encodedValue,

                };
            }
        }

        private static EncodedVerifyYouMessage EncodeError(string errorMessage)
        {
            return new EncodedVerifyYouMessage
            {
                ErrorMessage = errorMessage
            };
        }

        private static DecodedVerifyYouMessage DecodeError(InternalVerifyYouErrorType errorType, 
            string errorMessage, int resultDeviceSecretId)
        {
            return new DecodedVerifyYouMessage
            {
                ErrorMessage = errorMessage,
                DeviceSecretId = resultDeviceSecretId,
                ErrorType = errorType
            };
        }
    }
}
