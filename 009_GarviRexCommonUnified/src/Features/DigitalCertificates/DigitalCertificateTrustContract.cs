/*
 * One certificate trust entry: raw certificate bytes, a subject key identifier, an authority name,
 * flags for test-only use and for issuing mDLs or readers, and a nullable LocallyTrustedReader.
 */
namespace GarviRex.Common.Unified.Features.DigitalCertificates
{
    public class DigitalCertificateTrustContract
    {
        public int Id { get; set; }

        public bool IsTestOnly { get; set; }

        public bool CanIssueMdls { get; set; }

        public bool CanIssueReaders { get; set; }

        public string AuthorityFriendlyName { get; set; }

        public string SubjectKeyIdentifier { get; set; }

        public byte[] CertificateData { get; set; }

        public bool? LocallyTrustedReader { get; set; }
    }
}
