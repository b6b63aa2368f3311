/*
 * Describes one cached credential entry, identified by reference id and type, with string
 * ownership, status and data plus a UTC update time.
 */
using System;
using GarviRex.Common.Unified.Features.Credentials;


namespace GarviRex.Forms.Credentials.Domain
{
    public interface ICredentialCacheModel
    {
        Guid ReferenceId { get; set; }
        CredentialType Type { get; set; }
        string Ownership { get; set; }
        string Status { get; set; }
        string Data { get; set; }
        DateTimeOffset LastUpdatedDateUtc { get; set; }
    }
}
