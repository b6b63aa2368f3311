/*
 * A file held fully in memory as a byte array, with its name, MIME type and extension.
 */
namespace GarviRex.Common.Unified.Features.FileResources
{
    public class FileByteResult
    {
        public byte[] Bytes { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public string FileExtension { get; set; }
    }
}
