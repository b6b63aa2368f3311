using System;

namespace GarviRex.Common.Unified.Features.Shared
{
    /// <summary>
    /// Deletion markers: a flag, when the deletion happened, and the id of the API key that deleted
    /// it.
    /// </summary>
    public interface IDeleteable
    {
        bool IsDeleted { get; set; }
        DateTimeOffset? DeletedDateUtc { get; set; }
        int? DeletedByApiKeyId { get; set; }
    }
}
