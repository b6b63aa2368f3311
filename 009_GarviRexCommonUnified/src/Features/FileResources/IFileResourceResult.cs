using System;

namespace GarviRex.Common.Unified.Features.FileResources
{
    /// <summary>
    /// CacheUntil is nullable; null means no refresh time was given.
    /// </summary>
    public interface IFileResourceResult
    {
        /// <summary>
        /// Gets or sets a timestamp informing when a retrieved object is out of date and should be refreshed.
        /// </summary>
        DateTimeOffset? CacheUntil { get; set; }
    }
}
