/*
 * Holds three key strings: a device key, a mobile encryption key and a face map encryption public
 * key.
 */
namespace GarviRex.Common.Unified.Features.FaceTec
{
    public class FaceTecConfigurationDto
    {
        public string DeviceKey { get; set; }

        public string MobileEncryptionKey { get; set; }

        public string FaceMapEncryptionPublicKey { get; set; }
    }
}
