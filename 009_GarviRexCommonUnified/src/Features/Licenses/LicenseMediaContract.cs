/*
 * Holds one license image as raw bytes with its MIME type and media type name.
 */
namespace GarviRex.Common.Unified.Features.Licenses
{
    public class LicenseMediaContract
    {
        //ReturnImageInformation
        public byte[] Data { get; set; }

        public string MimeType { get; set; }
        public string LicenseMediaType { get; set; }
    }
}
