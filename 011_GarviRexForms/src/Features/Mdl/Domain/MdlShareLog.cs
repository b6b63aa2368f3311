using System;
using SQLite;

namespace GarviRex.Forms.Features.Mdl.Domain
{
    /// <summary>
    /// One mDL share: when it happened, which reader received it and the approved items as JSON.
    /// </summary>
    [Table("MdlShareLogs")]
    public class MdlShareLog
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public DateTimeOffset Occured { get; set; }

        public string Verifier { get; set; }

        public string TransactionType { get; set; }

        public string SharedPropertiesJson { get; set; }
    }
}
