/*
 * Document-signer request whose validity starts seven days before creation and lasts 60 days,
 * leaving about 53 days from now.
 */
using System;

namespace Common.Iso18013.Certificates
{
    public class DocumentSignerRequest : CertRequest
    {
        public DocumentSignerRequest()
        {
            From = DateTime.UtcNow.AddDays(-7);
            To = From.AddDays(60);
        }

        public ICertificateHelper IssuingAuthorityCert { get; set; }

        public string SubjectName { get; set; } = "CN=Document Signer, O=Sample Org, ST=ZZ, C=US";
    }
}
