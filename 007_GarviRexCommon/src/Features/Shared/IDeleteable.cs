/*
 * Deletion marker: a flag plus an optional deletion time and the id of the API key that made the
 * deletion.
 */
using System;

namespace GarviRex.Common.Features.Shared
{
    public interface IDeleteable
    {
        bool IsDeleted { get; set; }
        DateTimeOffset? DeletedDateUtc { get; set; }
        int? DeletedByApiKeyId { get; set; }
    }
}
