/*
 * Creates, fetches and clears device keys by a string identifier.
 */
using System.Threading.Tasks;

namespace Common.Iso18013.Crypto
{
    public interface IPlatformCurveKeysProvider
    {
        /// <summary>
        /// When a caller omits them, the curve is null and the options are Default.
        /// </summary>
        Task<ICurveKeys> GenerateAndStoreDeviceKey(string keyIdentifier, KnownCurve knownCurve = null, DeviceKeyOptions deviceKeyOptions = DeviceKeyOptions.Default);
        Task<ICurveKeys> FetchDeviceKey(string keyIdentifier);
        void ClearKey(string keyIdentifier);
    }
}
