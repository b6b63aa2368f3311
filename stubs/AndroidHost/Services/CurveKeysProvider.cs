// Stands in for 010's Features/Crypto/AndroidCurveKeysProvider: device keys for mDL. This host has
// no AndroidKeyStore, so its key store is the software one AndroidCurveKeysProvider falls back to:
// a random key made by 003's CertGeneration, its private key PEM kept base64 in SecureStorage under
// the same "LAW_K_" alias, and loaded back as BcCurveKeys.
using System;
using System.Threading.Tasks;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Serilog;

namespace GarviRex.AndroidHost.Services
{
    public class CurveKeysProvider : IPlatformCurveKeysProvider
    {
        const string keyBase = "LAW_K_";

        public async Task<ICurveKeys> GenerateAndStoreDeviceKey(string keyIdentifier, KnownCurve knownCurve = null, DeviceKeyOptions deviceKeyOptions = DeviceKeyOptions.Default, bool allowInsecure = false)
        {
            ClearKey(keyIdentifier);

            var generated = CertGeneration.GenerateRandom(knownCurve ?? KnownCurves.P256, null);
            var pemBytes = generated.ExportPemPrivateKey();

            await Xamarin.Essentials.SecureStorage.SetAsync(GetEffectiveIdentifier(keyIdentifier), Convert.ToBase64String(pemBytes));
            return new BcCurveKeys(pemBytes);
        }

        /// <summary>Null when there is no key under this identifier or it does not load.</summary>
        public async Task<ICurveKeys> FetchDeviceKey(string keyIdentifier)
        {
            try
            {
                return new BcCurveKeys(Convert.FromBase64String(await Xamarin.Essentials.SecureStorage.GetAsync(GetEffectiveIdentifier(keyIdentifier))));
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CurveKeyProvider");
            }

            return null;
        }

        public void ClearKey(string keyIdentifier)
        {
            try
            {
                Xamarin.Essentials.SecureStorage.Remove(GetEffectiveIdentifier(keyIdentifier));
            }
            catch (Exception ex)
            {
                Log.Error(ex, "CurveKeyProvider");
            }
        }

        private static string GetEffectiveIdentifier(string keyIdentifier) => $"{keyBase}{keyIdentifier}";
    }
}
