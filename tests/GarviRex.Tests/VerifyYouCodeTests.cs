/*
 * Checks that VerifyYouProvider codes decode once with their scopes in both encodings, and that
 * reused, old, altered and unknown-device codes are refused. A stub secret provider knows a single
 * device id and records every nonce it sees, which is how reuse is detected. EncodeMode and
 * CurrentTimeFunc are static, so each test sets them itself, and the clock is restored in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Common.Unified.Features.VerifyYou;
using Xunit;

namespace GarviRex.Tests
{
    // The VerifyYou code a holder shows and a verifier checks (009 VerifyYouProvider).
    public class VerifyYouCodeTests
    {
        /// <summary>
        /// Only secret id 7 has a key; any other id returns an error result.
        /// </summary>
        private class SharedSecrets : ISharedSecretProvider
        {
            private static readonly byte[] Key = Enumerable.Range(1, 64).Select(i => (byte) i).ToArray();
            private readonly HashSet<long> usedNonces = new HashSet<long>();

            public SecretResult GetSecretById(int secretId) =>
                secretId == 7
                    ? new SecretResult { SecretKey = Key, DeviceSecretId = secretId }
                    : new SecretResult { ErrorMessage = "unknown device", ErrorType = InternalVerifyYouErrorType.InvalidDataEncoding };

            /// <summary>
            /// HashSet.Add returns false for a nonce already seen, so decoding the same code twice
            /// fails the nonce check.
            /// </summary>
            public bool ValidNonce(long nonce, int resultDeviceSecretId) => usedNonces.Add(nonce);
        }

        [Theory]
        [InlineData(EncodeMode.Base10)]
        [InlineData(EncodeMode.Base64)]
        public void CodeDecodesOnceWithItsScopes(EncodeMode mode)
        {
            VerifyYouProvider.EncodeMode = mode;
            // With a two-minute window, a code encoded ten minutes in the past is outside it.
            var provider = new VerifyYouProvider(new SharedSecrets(), TimeSpan.FromMinutes(2));
            var scopes = VerifyYouDataScopes.ValidLicenseCheck | VerifyYouDataScopes.LicenseNameAccess;

            var code = provider.Encode(7, scopes).EncodedValue;
            var decoded = provider.Decode(code);

            Assert.Null(decoded.ErrorMessage);
            Assert.Equal(7, decoded.DeviceSecretId);
            Assert.Equal(scopes, decoded.VerifyYouDataScopesFlags);
            // The nonce was recorded by the first decode, so the second decode of the same code
            // reports CodeReuse.
            Assert.Equal(InternalVerifyYouErrorType.CodeReuse, provider.Decode(code).ErrorType);
        }

        [Fact]
        public void OldTamperedAndUnknownCodesAreRejected()
        {
            VerifyYouProvider.EncodeMode = EncodeMode.Base10;
            var provider = new VerifyYouProvider(new SharedSecrets(), TimeSpan.FromMinutes(2));
            try
            {
                // The clock is moved back only while encoding, then restored before decoding.
                VerifyYouProvider.CurrentTimeFunc = () => DateTimeOffset.UtcNow.AddMinutes(-10);
                var old = provider.Encode(7, VerifyYouDataScopes.CoarseAgeCheck).EncodedValue;
                VerifyYouProvider.CurrentTimeFunc = () => DateTimeOffset.UtcNow;
                Assert.Equal(InternalVerifyYouErrorType.TimeDrift, provider.Decode(old).ErrorType);

                var code = provider.Encode(7, VerifyYouDataScopes.CoarseAgeCheck).EncodedValue.ToCharArray();
                // Swapping the third-last character between '1' and '2' keeps a valid digit string
                // but changes the data, so decode must return an error.
                code[code.Length - 3] = code[code.Length - 3] == '1' ? '2' : '1';
                Assert.NotNull(provider.Decode(new string(code)).ErrorMessage);

                // Id 99 has no secret, so encoding fails with an error message.
                Assert.NotNull(provider.Encode(99, VerifyYouDataScopes.CoarseAgeCheck).ErrorMessage);
            }
            finally
            {
                // The static clock is reset even when an assertion fails, so later tests get the
                // real time.
                VerifyYouProvider.CurrentTimeFunc = () => DateTimeOffset.UtcNow;
            }
        }
    }
}
