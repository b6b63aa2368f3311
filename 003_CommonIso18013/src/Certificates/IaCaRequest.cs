/*
 * CA request valid from today's UTC date to the same date five years later, signed with ES256
 * unless changed.
 */
using System;
using Common.Iso18013.Crypto;

namespace Common.Iso18013.Certificates
{
    public class IaCaRequest : CertRequest
    {
        public IaCaRequest()
        {
            From = DateTime.UtcNow.Date;
            To = From.AddYears(5).Date;
        }

        public SignatureAlgorithm SignatureAlgorithm { get; set; } = SignatureAlgorithm.ES256;
    }
}
