/*
 * Read-only record of one trusted certificate: its raw bytes with the parsed BouncyCastle
 * certificate, flags for issuing mDLs and reader certificates, a display name, a nullable
 * test-only marker, the subject key identifier and name details, all set once through the
 * constructor.
 */
using Org.BouncyCastle.X509;

namespace Common.Iso18013.Certificates;

public class TrustAuthorityInfo
{
    public TrustAuthorityInfo(byte[] certificateBytes, X509Certificate certificate, bool canIssueMdls,
        bool canIssueReaders, string friendlyName, bool? isTestOnly, string subjectKeyIdentifier,
        AllNameInfo nameInfo)
    {
        CertificateBytes = certificateBytes;
        Certificate = certificate;
        CanIssueMdls = canIssueMdls;
        CanIssueReaders = canIssueReaders;
        FriendlyName = friendlyName;
        IsTestOnly = isTestOnly;
        SubjectKeyIdentifier = subjectKeyIdentifier;
        NameInfo = nameInfo;
    }

    public byte[] CertificateBytes { get; }

    public X509Certificate Certificate { get; }

    public bool CanIssueMdls { get; }

    public bool CanIssueReaders { get; }

    public string FriendlyName { get; }

    public bool? IsTestOnly { get; }

    public string SubjectKeyIdentifier { get; }

    public AllNameInfo NameInfo { get; }
}
