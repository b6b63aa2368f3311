/*
 * Row of the Credentials table caching one credential's data and metadata, with the last update
 * time that the cache expiry checks read.
 */
using GarviRex.Common.Unified.Features.Credentials;
using SQLite;
using System;

namespace GarviRex.Forms.Credentials.Domain
{
    [Table("Credentials")]
    public class CredentialCacheModel
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// Indexed because lookups filter by type.
        /// </summary>
        [Indexed]
        public CredentialType Type { get; set; }
        
        public string Ownership { get; set; }

        public Guid ReferenceId { get; set; }

        public string Status { get; set; }

        public string Data { get; set; }

        public string Metadata { get; set; }

        public DateTimeOffset LastUpdatedDateUtc { get; set; }
    }
}
