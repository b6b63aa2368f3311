/*
 * A printed license document: issue and expiration dates, print reason, style and office.
 */
using System;

namespace GarviRex.Common.Features.Licenses
{
    public class LicenseDocumentContract
    {
        public DateTime IssueDate { get; set; }
        public DateTime ExpirationDate { get; set; }

        public string PrintReason { get; set; }

        public string DocumentStyle { get; set; }

        public string OfficeLocation { get; set; }
    }
}
