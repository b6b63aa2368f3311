/*
 * A file result given as a stream with a name and MIME type; CacheUntil is an optional point in
 * time that stays null when unset.
 */
using System;
using System.IO;

namespace GarviRex.Common.Unified.Features.FileResources
{
    public class FileResourceStreamResult : IFileResourceResult
    {
        public Stream FileStream { get; set; }
        public DateTimeOffset? CacheUntil { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
    }
}
