/*
 * Creates, looks up and deletes device keys, storing each under the caller's identifier with a
 * fixed prefix. Generation clears any old key first, then tries a keystore agreement key on API 31
 * or later, then a keystore signing key on API 23 or later. Only when allowed does it fall back to
 * a software key kept as Base64 PEM in SecureStorage. Fetching checks the keystore first and
 * SecureStorage second, and clearing removes the name from both, so the two stores share one
 * namespace.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Security.Keystore;
using Common.Iso18013.Certificates;
using Common.Iso18013.Crypto;
using Java.Security;
using Java.Security.Spec;
using Serilog;

namespace GarviRex.Droid.Features.Crypto;

public class AndroidCurveKeysProvider : IPlatformCurveKeysProvider
{
    /// <summary>
    /// Keystore aliases and SecureStorage keys both use this same prefixed name.
    /// </summary>
    const string keyBase = "LAW_K_";

    /// <summary>
    ///     Create a new device key with the given key identifier and for a curve.
    /// </summary>
    /// <param name="keyIdentifier">Identifies the key</param>
    /// <param name="knownCurve">Which curve to use</param>
    /// <param name="deviceKeyOptions">Which key settings are supported</param>
    /// <param name="allowInsecure">Allow the key to be created in non-hardware-backed store</param>
    public async Task<ICurveKeys> GenerateAndStoreDeviceKey(string keyIdentifier, KnownCurve? knownCurve, DeviceKeyOptions deviceKeyOptions, bool allowInsecure = false)
    {
        // Any earlier key under this name is removed from both stores first.
        ClearKey(keyIdentifier);

        string boundKeyIdentifier = GetEffectiveIdentifier(keyIdentifier);
        
        KnownCurve fallbackCurve = KnownCurves.P256;
        KnownCurve curveToUse = knownCurve ?? fallbackCurve;

#pragma warning disable CA1416
        // On API 23 to 30, a RequestKeyAgreement call matches neither keystore branch and goes
        // straight to the insecure fallback or the final exception.
        if ((int)Build.VERSION.SdkInt >= 31)
        {
            if (deviceKeyOptions == DeviceKeyOptions.RequestKeyAgreement)
            {
                var purposes = KeyStorePurpose.AgreeKey;
                try
                {
                    using var keyPairGenerator = KeyPairGenerator.GetInstance(KeyProperties.KeyAlgorithmEc, "AndroidKeyStore");
                    using var keyGenParameterSpec = new KeyGenParameterSpec.Builder(boundKeyIdentifier, purposes)
                        .SetAlgorithmParameterSpec(new ECGenParameterSpec(curveToUse.FriendlyName.ToUpper()))
                        .Build();
            
                    keyPairGenerator.Initialize(keyGenParameterSpec);
            
                    using var keyPair = keyPairGenerator.GenerateKeyPair();
                    if (keyPair != null)
                    {
                        // The AndroidCurveKey constructor rereads the entry and applies its
                        // hardware and certificate checks, and a failure there is caught below.
                        return new AndroidCurveKey(boundKeyIdentifier);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "CurveKeyProvider");
                    // ClearKey is given the unprefixed identifier because it adds the prefix
                    // itself.
                    ClearKey(keyIdentifier);
                }
            }
        }
        
        if ((int)Build.VERSION.SdkInt >= 23)
        {
            if (deviceKeyOptions == DeviceKeyOptions.RequestSigning ||
                deviceKeyOptions == DeviceKeyOptions.None)
            {
                // The key is limited to the digests of the curve's signature algorithms, so
                // signing later works only with those.
                var digests = curveToUse.SignatureAlgorithms.Select(x => x.GetDigestName()).ToArray();
                try
                {
                    var purposes = KeyStorePurpose.Sign;
                    using var keyPairGenerator = KeyPairGenerator.GetInstance(KeyProperties.KeyAlgorithmEc, "AndroidKeyStore");
                    using var keyGenParameterSpec = new KeyGenParameterSpec.Builder(boundKeyIdentifier, purposes)
                        .SetAlgorithmParameterSpec(new ECGenParameterSpec(curveToUse.FriendlyName.ToUpper()))
                        .SetDigests(digests)
                        .Build();
            
                    keyPairGenerator.Initialize(keyGenParameterSpec);
            
                    using var keyPair = keyPairGenerator.GenerateKeyPair();
                    if (keyPair != null)
                    {
                        return new AndroidCurveKey(boundKeyIdentifier);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "CurveKeyProvider");
                    ClearKey(keyIdentifier);
                }
            }
        }
#pragma warning restore CA1416

        if (allowInsecure)
        {
            // Everything so far didn't work, fallback to just generating something at random & storing it within the secure portion of the OS

            var generated = CertGeneration.GenerateRandom(knownCurve, null);
            var pemBytes = generated.ExportPemPrivateKey();

            // The PEM private key is stored Base64-encoded under the prefixed name, and
            // FetchDeviceKey decodes it the same way.
            await Xamarin.Essentials.SecureStorage.SetAsync(boundKeyIdentifier, System.Convert.ToBase64String(pemBytes));
            return new BcCurveKeys(pemBytes);
        }
        
        // else we couldn't make one and the consumer wouldn't like the one we made
        throw new Exception("Key could not be created securely");
    }

    /// <summary>
    /// This returns null rather than throwing when neither store yields a usable key, and each
    /// failure is logged.
    /// </summary>
    public async Task<ICurveKeys?> FetchDeviceKey(string keyIdentifier)
    {

        var boundKeyIdentifier = GetEffectiveIdentifier(keyIdentifier);

        try
        {
            return new AndroidCurveKey(boundKeyIdentifier);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "CurveKeyProvider");
            // ignored
        }

        try
        {
            // A missing SecureStorage value gives null, which makes FromBase64String throw; that
            // is caught, and the method ends in null.
            return new BcCurveKeys(Convert.FromBase64String(await Xamarin.Essentials.SecureStorage.GetAsync(boundKeyIdentifier)));
        }
        catch (Exception ex)
        {
            Log.Error(ex, "CurveKeyProvider");
            // ignored
        }

        return null;
    }

    /// <summary>
    /// This never throws: each store is cleared in its own try block, so a failure in one does not
    /// stop removal from the other.
    /// </summary>
    public void ClearKey(string keyIdentifier)
    {
        var boundKeyIdentifier = GetEffectiveIdentifier(keyIdentifier);
        try
        {
            using var keyStore = KeyStore.GetInstance("AndroidKeyStore");
            if (keyStore == null)
                throw new Exception("could not get keystore");
            keyStore.Load(null);
            keyStore.DeleteEntry(boundKeyIdentifier);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "CurveKeyProvider");
        }

        try
        {
            Xamarin.Essentials.SecureStorage.Remove(boundKeyIdentifier);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "CurveKeyProvider");
        }
    }

    /// <summary>
    /// For example, an identifier of abc becomes LAW_K_abc.
    /// </summary>
    private static string GetEffectiveIdentifier(string keyIdentifier) => $"{keyBase}{keyIdentifier}";
}
