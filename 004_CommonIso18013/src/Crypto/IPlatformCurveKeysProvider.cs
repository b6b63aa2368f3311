/*
 * Creates, fetches and removes device keys by a string identifier; generation can also take a
 * curve, key options and an allowInsecure flag.
 */
using System.Threading.Tasks;

namespace Common.Iso18013.Crypto;

public interface IPlatformCurveKeysProvider
{
    Task<ICurveKeys> GenerateAndStoreDeviceKey(string keyIdentifier, KnownCurve knownCurve = null, DeviceKeyOptions deviceKeyOptions = DeviceKeyOptions.Default, bool allowInsecure = false);

    Task<ICurveKeys> FetchDeviceKey(string keyIdentifier);

    void ClearKey(string keyIdentifier);
}
