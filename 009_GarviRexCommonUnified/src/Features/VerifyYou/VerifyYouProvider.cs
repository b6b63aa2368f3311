/*
 * Creates and checks VerifyYou codes. Encode looks up the device's secret and writes schema 1, the
 * secret id, the current time and the scope flags through MacEncoder. Decode runs MacDecoder over
 * the text, then reads the timestamp and scopes from the same reader. It rejects codes whose time
 * is further than the configured span from now, and only then asks the secret provider whether
 * that timestamp is acceptable for that device. The clock and the output encoding are static, so
 * changing either affects every instance.
 */
using System;
using System.IO;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class VerifyYouProvider
    {
        /// <summary>
        /// A replaceable clock, used both for the timestamp Encode writes and for the drift check
        /// in Decode.
        /// </summary>
        public static Func<DateTimeOffset> CurrentTimeFunc = () => DateTimeOffset.UtcNow;
        readonly ISharedSecretProvider sharedSecretProvider;
        /// <summary>
        /// Largest allowed gap, in either direction, between a code's embedded time and now.
        /// </summary>
        readonly TimeSpan setting;

        public VerifyYouProvider(ISharedSecretProvider sharedSecretProvider, TimeSpan setting)
        {
            this.sharedSecretProvider = sharedSecretProvider;
            this.setting = setting;
        }

        public DecodedVerifyYouMessage Decode(string message)
        {
            using (var macReader = new MacDecoder(sharedSecretProvider))
            {
                try
                {
                    return DecodeMessage(message, macReader);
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

        DecodedVerifyYouMessage DecodeMessage(string message, MacDecoder macDecoder)
        {
            var decodeResult = macDecoder.InitFromMixed(message);

            var localTimediff = TimeSpan.Zero;
            var embeddedUtc = DateTimeOffset.MinValue;
            // Time and scopes are read whenever at least 16 bytes arrived, even if InitFromMixed
            // already returned an error, so error results can still carry Generated and the scope
            // flags. The reader is at byte 6 here, just after the header.
            if (macDecoder.BytesReceived >= 16)
            {
                embeddedUtc = macDecoder.ReadDateTimeOffset();
                // Duration makes the gap absolute, so future-dated codes are judged the same way.
                // Example: with a 30-second setting, a code stamped 45 s ago or 45 s ahead fails
                // with TimeDrift.
                localTimediff = (CurrentTimeFunc() - embeddedUtc).Duration();
                decodeResult.Generated = embeddedUtc;
                decodeResult.VerifyYouDataScopesFlags = (VerifyYouDataScopes) macDecoder.ReadUInt16();
            }

            // Decoder errors take precedence over the drift and reuse checks, and such codes never
            // reach the nonce check.
            if (!string.IsNullOrWhiteSpace(decodeResult.ErrorMessage))
            {
                return decodeResult;
            }

            if (localTimediff > setting)
            {
                return DecodeError(InternalVerifyYouErrorType.TimeDrift, "It looks like this is an old VerifyYou code - make sure their phone's time is accurate.", decodeResult.DeviceSecretId);
            }

            // Runs only after the MAC and drift checks pass. The arguments are the embedded time
            // in ticks and the secret id, so two codes from one device stamped in the same second
            // pass identical arguments.
            if (!sharedSecretProvider.ValidNonce(embeddedUtc.Ticks, decodeResult.DeviceSecretId))
            {
                return DecodeError(InternalVerifyYouErrorType.CodeReuse, "It looks like this VerifyYou has been used previously.", decodeResult.DeviceSecretId);
            }

            return decodeResult;
        }

        public EncodedVerifyYouMessage Encode(int deviceSecretId, VerifyYouDataScopes datasScopes)
        {
            var secretResult = sharedSecretProvider.GetSecretById(deviceSecretId);

            // When the secret lookup fails, the result carries only ErrorMessage and no encoded
            // value.
            if (!string.IsNullOrWhiteSpace(secretResult.ErrorMessage))
            {
                return EncodeError(secretResult.ErrorMessage);
            }

            using (var contents = new MacEncoder(secretResult.SecretKey, EncodeMode))
            {
                // This order must match the reads: schema and id in MacDecoder.InitFromBytes, then
                // the time and scopes in DecodeMessage.
                contents.Write((ushort) 1);
                contents.Write(deviceSecretId);
                contents.Write(CurrentTimeFunc());
                contents.Write((ushort) datasScopes);

                // Despite the method name, the output follows EncodeMode. With the default Base10
                // it is a digit string, which InitFromMixed sends to the base-10 decoder.
                var encoded = contents.AsBase64String();

                return new EncodedVerifyYouMessage { EncodedValue = encoded };
            }
        }

        private static EncodedVerifyYouMessage EncodeError(string errorMessage)
        {
            return new EncodedVerifyYouMessage { ErrorMessage = errorMessage };
        }

        private static DecodedVerifyYouMessage DecodeError(InternalVerifyYouErrorType errorType, string errorMessage, int resultDeviceSecretId)
        {
            return new DecodedVerifyYouMessage { ErrorMessage = errorMessage, DeviceSecretId = resultDeviceSecretId, ErrorType = errorType };
        }

        /// <summary>
        /// Static, so one setting governs Encode for every instance. Decode picks its decoder from
        /// the text, so codes made in either mode can still be read.
        /// </summary>
        public static EncodeMode EncodeMode { get; set; } = EncodeMode.Base10;
    }
}
