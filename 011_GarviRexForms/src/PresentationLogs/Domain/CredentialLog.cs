using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.CredentialLogs.Domain;
using SQLite;

namespace GarviRex.Forms.PresentationLogs.Domain
{
    /// <summary>
    /// One entry of the credential history log: what was done with which credential, when, and
    /// the diagnostic log lines written meanwhile.
    /// </summary>
    [Table("CredentialLogs")]
    public class CredentialLog
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public CredentialType CredentialType { get; set; }

        public DateTimeOffset Occured { get; set; }

        public string Details { get; set; }

        public LogType LogType { get; set; }

        public string Summary { get; set; }
    }
}
