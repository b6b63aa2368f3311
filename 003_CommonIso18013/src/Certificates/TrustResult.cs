using Common.Iso18013.Certificates;

namespace Common.Iso18013.Certificates
{
    /// <summary>
    /// Outcome of checking a document signing certificate's trust.
    /// </summary>
    public class TrustResult
    {
        /// <summary>
        /// Null when the check recorded no trust error.
        /// </summary>
        public TrustError? TrustError { get; set; }
        public bool IsTestOnly { get; set; }
        public ICertificateHelper AuthorityCert { get; set; }
        public string AuthorityFriendlyName { get; set; }
        public ICertificateHelper TargetCert { get; set; }
        /// <summary>
        /// The trusted authority that issued TargetCert; null when no trusted authority was found.
        /// </summary>
        public TrustAuthorityInfo AuthorityInfo { get; set; }
    }
}
