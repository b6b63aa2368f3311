/*
 * Holds the settings every certificate request shares: validity, issuer name, CRL and issuer URLs,
 * issuer email and curve. Defaults mean callers set only what differs.
 */
using System;
using Common.Iso18013.Crypto;

namespace Common.Iso18013.Certificates
{
    public abstract class CertRequest
    {
        public DateTime From { get; set; }

        public DateTime To { get; set; }

        public string Issuer { get; set; } = "CN=Sample Issuing Authority, O=Sample Org, ST=ZZ, C=US";

        public string CrlUrl { get; set; } = "https://ca-host.example/ca.crl";

        public string IssuerUrl { get; set; } = "https://ca-host.example/ca.cer";

        public string IssuerEmail { get; set; } = "ca@ca-host.example";

        public KnownCurve Curve { get; set; } = KnownCurves.P256;
    }
}
