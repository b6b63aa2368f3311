/*
 * Holds an issuer-signed mDL and the expiry read from its security object.
 */
using System;
using Common.Iso18013.OfflineRetrieval.Response;

namespace GarviRex.Forms.Features.Mdl.Services;

public class MdlProvision
{
    public DateTimeOffset ExpiresUtc { get; set; }
    public IssuerSigned IssuerSigned { get; set; }
}
