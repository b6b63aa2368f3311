/*
 * Extension methods that answer and check a device-key challenge stored on an
 * IDeviceKeySolvedChallenge. SignWithDeviceKey fills in the answer in one of two ways: a key
 * agreement with a COSE key sent in the challenge, hashed with SHA-256, or a signature over a
 * given value. VerifyDeviceKeyAgreement and VerifyDeviceKeySignature each check one of those
 * forms. Both forms land in the same KeyVerificationBase64 field, so the verifier must call the
 * method that matches the way the challenge was answered.
 */
using System;
using System.Linq;
using GarviRex.Common.Unified.Features.Credentials;
using Common.Iso18013.Crypto;
using Common.Cbor.Deserialization;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Common.Iso18013.COSE;

namespace GarviRex.Common.Unified.Extensions
{
    public static class MdlProvisionExtension
    {
        public static void SignWithDeviceKey(
                    this IDeviceKeySolvedChallenge target,
                    ICurveKeys newDeviceKey,
                    ICredentialDeviceKeyChallenge challenge,
                    ICborDeserializer deserializer)
        {
            byte[] calculatedResult = null;

            // The COSE key path takes priority, so when both challenge fields are set,
            // ValueToSignBase64 is ignored.
            if (!string.IsNullOrWhiteSpace(challenge.KeyToUseCoseBase64))
            {
                var cose = Convert.FromBase64String(challenge.KeyToUseCoseBase64);

                // The peer key is disposed as soon as the agreement is done, and only the hashed
                // secret leaves this block.
                using (var theirKey = new BcCurveKeys(deserializer.Deserialize<CoseKeyCommon>(cose)))
                {
                    var sharedKey = newDeviceKey.CalculateAgreementWith(theirKey);

                    // The raw shared secret is hashed, giving a fixed 32-byte answer that
                    // VerifyDeviceKeyAgreement recomputes the same way.
                    IDigest digest = DigestUtilities.GetDigest("SHA-256");
                    digest.BlockUpdate(sharedKey, 0, sharedKey.Length);
                    

                    calculatedResult = new byte[digest.GetByteLength()];
                    digest.DoFinal(calculatedResult, 0);
                }
            }
            else if (!string.IsNullOrWhiteSpace(challenge.ValueToSignBase64))
            {
                var valueToSign = Convert.FromBase64String(challenge.ValueToSignBase64);
                // Uses the first allowed algorithm, and VerifyDeviceKeySignature also takes the
                // first entry, so both keys must list their algorithms in the same order.
                calculatedResult = newDeviceKey.SignData(valueToSign, newDeviceKey.SignatureAlgorithmsAllowed.First());
            }
            else
            {
                // Throws a plain Exception when neither a key nor a value arrives, and leaves the
                // target unchanged.
                throw new Exception("Both KeyToUseCoseBase64 and ValueToSignBase64 null or empty");
            }

            target.KeyVerificationBase64 = Convert.ToBase64String(calculatedResult);
            // The challenge id is copied next to the answer, so the answer can be matched to its
            // challenge.
            target.ChallengeId = challenge.ChallengeId;
        }
        public static bool VerifyDeviceKeySignature(this IDeviceKeySolvedChallenge target, ICurveKeys deviceKey, string valueToSignBase64)
        {
            var base64Signature = Convert.FromBase64String(target.KeyVerificationBase64);

            var valueToSign = Convert.FromBase64String(valueToSignBase64);

            // Verifies with the first allowed algorithm, which is the one SignWithDeviceKey signs
            // with.
            return deviceKey.VerifyData(valueToSign, base64Signature, deviceKey.SignatureAlgorithmsAllowed.First());

        }


        
        
        public static bool VerifyDeviceKeyAgreement(this IDeviceKeySolvedChallenge target, ICurveKeys deviceKey, ICurveKeys serverKey)
        {
            var base64Signature = Convert.FromBase64String(target.KeyVerificationBase64);
                        
            // Computes the agreement from the server's side with the device key; it equals the
            // device's result only when these keys pair with the ones used when signing.
            var sharedKey = serverKey.CalculateAgreementWith(deviceKey);

            IDigest digest = DigestUtilities.GetDigest("SHA-256");
            digest.BlockUpdate(sharedKey, 0, sharedKey.Length);


            var calculatedResult = new byte[digest.GetByteLength()];
            digest.DoFinal(calculatedResult, 0);

            // Compares in constant time, and a stored answer of a different length does not match.
            return Arrays.ConstantTimeAreEqual(calculatedResult, base64Signature);
        }
    }
}
