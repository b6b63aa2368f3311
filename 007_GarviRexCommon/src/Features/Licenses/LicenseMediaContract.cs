/*
 * A media item for a license: raw bytes, MIME type and media type.
 */
namespace GarviRex.Common.Features.Licenses
{
    public class LicenseMediaContract
    {
        public byte[] Data { get; set; }
        public string MimeType { get; set; }
        public string LicenseMediaType { get; set; }
    }
}
