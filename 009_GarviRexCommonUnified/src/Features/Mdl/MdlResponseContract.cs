/*
 * Returns an optional reference id and the issuer-signed data as Base64.
 */
using System;

namespace GarviRex.Common.Unified.Features.Mdl
{
    public class MdlResponseContract
    {
        public Guid? ReferenceId { get; set; }
        public string Base64IssuerSignedData { get; set; }
    }
}
