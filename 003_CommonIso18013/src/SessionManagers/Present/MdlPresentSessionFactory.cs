/*
 * Checks that a platform device key and the issuer-signed document data fit each other, then
 * builds presentation sessions from the accepted options. Configure fetches the key named in the
 * options and checks its curve against the requested auth option. It then checks the certificate
 * and mobile security object validity windows against the clock, matches the key to the one the
 * document names, and does a trial key agreement or signature. Only when every check passes does
 * it store the options in currentOptions. StartSession needs that stored state and passes it, with
 * the shared serializers and providers, to a new session handle that it initializes before
 * returning.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Cbor;
using Common.Cbor.Deserialization;
using Common.Cbor.Serialization;
using Common.Iso18013.Bluetooth;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Common.Iso18013.NfcTransport;
using Common.Iso18013.OfflineRetrieval.Mso;


namespace Common.Iso18013.SessionManagers.Present
{
    public class MdlPresentSessionFactory : IMdlPresentSessionFactory
    {
        private readonly ICborSerializer serializer;
        private readonly ICborDeserializer deserializer;
        private readonly IBleTransportProvider bleTransportProvider;
        private readonly IPlatformCurveKeysProvider platformCurveKeysProvider;
        private readonly INfcTransportProvider nfcTransportProvider;
        private readonly IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider;
        private readonly IClockProvider clockProvider;

        /// <summary>
        /// Holds the last options that passed every check in Configure, and is the only thing
        /// StartSession reads to decide whether it may run.
        /// </summary>
        private MdlPresentConfigurationOptions? currentOptions;

        public MdlPresentSessionFactory(
            ICborSerializer serializer,
            ICborDeserializer deserializer,
            IBleTransportProvider bleTransportProvider,
            IPlatformCurveKeysProvider platformCurveKeysProvider,
            INfcTransportProvider nfcTransportProvider,
            IIssuingAuthorityTrustProvider issuingAuthorityTrustProvider,
            IClockProvider clockProvider)
        {
            this.serializer = serializer;
            this.deserializer = deserializer;
            this.bleTransportProvider = bleTransportProvider;
            this.platformCurveKeysProvider = platformCurveKeysProvider;
            this.nfcTransportProvider = nfcTransportProvider;
            this.issuingAuthorityTrustProvider = issuingAuthorityTrustProvider;
            this.clockProvider = clockProvider;
        }

        public async Task<bool> Configure(MdlPresentConfigurationOptions mdlPresentConfigurationOptions)
        {
            // Cleared before the first await, so a failed or throwing reconfigure never leaves
            // earlier options usable by StartSession.
            currentOptions = null;
            var currentKey = await platformCurveKeysProvider.FetchDeviceKey(mdlPresentConfigurationOptions.MdlKeyIdentifier);
            try
            {
                // These checks sit inside the try, so a non-null key is disposed by the finally on
                // every return path.
                if (currentKey == null)
                {
                    return false;
                }

                var upcomingConfig = mdlPresentConfigurationOptions;

                if (upcomingConfig.IssuerSigned == null)
                {
                    return false;
                }
                // The three branches differ only in the capability they require: MAC needs key
                // agreement, Sign needs signing, and Default accepts either one.
                if (upcomingConfig.PresentAuthOption is MdlPresentAuthOption.MdlPresentMac upcomingMac)
                {
                    if (currentKey.Curve == upcomingMac.DeviceKeyCurve
                        && IsValidFor(currentKey, upcomingConfig)
                        && CanKeyAgree(currentKey)
                        )
                    {
                        currentOptions = upcomingConfig;
                        return true;
                    }
                    return false;
                }
                if (upcomingConfig.PresentAuthOption is MdlPresentAuthOption.MdlPresentSign upcomingSign)
                {
                    if (currentKey.Curve == upcomingSign.DeviceKeyCurve
                        && IsValidFor(currentKey, upcomingConfig)
                        && CanSign(currentKey)
                    )
                    {
                        currentOptions = upcomingConfig;
                        return true;
                    }
                    return false;
                }
                if (upcomingConfig.PresentAuthOption is MdlPresentAuthOption.MdlPresentDefault upcomingDefault)
                {
                    if (currentKey.Curve == upcomingDefault.DeviceKeyCurve
                        && IsValidFor(currentKey, upcomingConfig)
                        && (CanSign(currentKey) || CanKeyAgree(currentKey))
                    )
                    {
                        currentOptions = upcomingConfig;
                        return true;
                    }
                    return false;
                }
                // Any other option type, including a null option, throws here, and the finally
                // still disposes the key.
                throw new Exception("Unexpected MdlAuthOption: " + mdlPresentConfigurationOptions.PresentAuthOption?.GetType().Name);
            }
            finally
            {
                // The key is disposed even when Configure succeeds, because the session handle
                // gets the keys provider rather than this key object.
                currentKey?.Dispose();
            }
        }

        public async Task<IMdlPresentSessionHandle> StartSession(Func<CancellationToken, Task> handleStartCalled, Func<IMdlDocumentRequest, CancellationToken, Task> handleDocumentRequest, CancellationToken cancellationToken)
        {
            if (currentOptions == null)
            {
                throw new Exception("currentOptions is null, please call Configure first");
            }
            // The handle gets the options object stored at this moment, so a later Configure call
            // replaces the field but not what this handle holds.
            var result = new MdlPresentSessionHandle(handleStartCalled, handleDocumentRequest, cancellationToken, serializer, deserializer,
                bleTransportProvider,
                platformCurveKeysProvider,
                nfcTransportProvider,
                issuingAuthorityTrustProvider,
                currentOptions
                );
            // Init is awaited before the handle is returned, so if Init throws the caller gets the
            // exception and no handle.
            await result.Init();
            return result;
        }

        private bool IsValidFor(ICurveKeys currentKey, MdlPresentConfigurationOptions upcomingConfig)
        {
            // The time is read once, so the certificate check and the validity-window check
            // compare against the same instant.
            var now = clockProvider.Now;
            var issuerSigned = upcomingConfig.IssuerSigned;
            if (currentKey == null || issuerSigned == null)
            {
                return false;
            }
            // Reads the certificate at COSE unprotected header label 33 (x5chain). Only its
            // not-after date is checked here.
            using(var bcCertificateHelper = new BcCertificateHelper(issuerSigned.IssuerAuth.Unprotected[33]))
            {
                if (bcCertificateHelper.GetNotAfterUtc() < now)
		{
                    return false;
		}
            }
            // The payload holds the mobile security object wrapped twice: the first step unwraps
            // the encoded bytes and the second decodes the object from them.
            var doubleEncodedMso = deserializer.Deserialize<DoubleEncodedCborBytes>(issuerSigned.IssuerAuth.Payload);
            var mobileSecurityObject = deserializer.Deserialize<MobileSecurityObject>(doubleEncodedMso.Data);
            // Both bounds are inclusive, so ValidFrom equal to now or ValidUntil equal to now
            // still passes.
            if (mobileSecurityObject.ValidityInfo.ValidFrom > now || mobileSecurityObject.ValidityInfo.ValidUntil < now)
            {
                return false;
            }
            // The fetched key must be the same public key the security object binds to the
            // document, otherwise the document is rejected for this key.
            return currentKey.CosePublic.Equals(mobileSecurityObject.DeviceKeyInfo.DeviceKey);
        }

        private static bool CanKeyAgree(ICurveKeys currentKey)
        {
            // Needs both the key's permission flag and the curve's ECDH purpose bit. A key that
            // allows agreement on a curve marked only for DSA returns false.
            if (!currentKey.KeyAgreementAllowed || (currentKey.Curve.V1CurvePurpose & CurvePurpose.ECDH) == 0)
            {
                return false;
            }
            // A throwaway key on the same curve is enough to prove agreement works. The shared
            // result is discarded, and any exception is traced and counts as false.
            using var randomKey = CertGeneration.GenerateRandom(currentKey.Curve);
            try
            {
                _ = currentKey.CalculateAgreementWith(randomKey);
                return true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception);
                return false;
            }
        }

        private static bool CanSign(ICurveKeys currentKey)
        {
            // An empty list of allowed algorithms fails at once, before any trial signature.
            if (!currentKey.SignatureAlgorithmsAllowed.Any() || (currentKey.Curve.V1CurvePurpose & CurvePurpose.DSA) == 0)
            {
                return false;
            }
            try
            {
                var firstAlgorithm = currentKey.SignatureAlgorithmsAllowed.FirstOrDefault();
                // Signs a fixed three-byte buffer with the first allowed algorithm only. Other
                // algorithms in the list are not tried, and the signature is discarded.
                currentKey.SignData(new byte[] {1, 2, 3}, firstAlgorithm);
                return true;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception);
                return false;
            }
        }
    }
}
