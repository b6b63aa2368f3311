/*
 * Copies the issuer and subject names of a helper's BouncyCastle certificate into an AllNameInfo
 * for reading individual fields.
 */
namespace Common.Iso18013.Certificates
{
    public static class Extensions
    {
        public static AllNameInfo GetNameInfo(this ICertificateHelper certificateHelper)
        {
            var cert = certificateHelper.GetBcCertificate();
            var all = new AllNameInfo();
            all.IssuerDetails.SetData(cert.IssuerDN);
            all.SubjectDetails.SetData(cert.SubjectDN);
            return all;
        }
    }
}
