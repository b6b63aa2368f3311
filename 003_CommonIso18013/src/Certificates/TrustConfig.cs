/*
 * Holds one trusted authority's certificate, test-only flag, reader and document issuing
 * permissions, and display name.
 */
namespace Common.Iso18013.Certificates;

public class TrustConfig
{
    public ICertificateHelper Certificate { get; set; }
    public bool IsTestOnly { get; set; }
    public bool CanIssueMdls { get; set; }
    public bool CanIssueReaders { get; set; }
    public string AuthorityFriendlyName { get; set; }
}
