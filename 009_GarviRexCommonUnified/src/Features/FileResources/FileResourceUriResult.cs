/*
 * A file result given only as a Uri, with an optional CacheUntil time.
 */
using System;

namespace GarviRex.Common.Unified.Features.FileResources
{
    public class FileResourceUriResult : IFileResourceResult
    {
        public Uri Uri { get; set; }
        public DateTimeOffset? CacheUntil { get; set; }
    }
}
