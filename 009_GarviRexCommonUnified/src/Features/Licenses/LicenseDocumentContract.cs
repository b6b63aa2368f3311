using System;

namespace GarviRex.Common.Unified.Features.Licenses
{
    public class LicenseDocumentContract
    {
        //ReturnDocumentInformation
        public DateTime IssueDate { get; set; }

        public DateTime ExpirationDate { get; set; }
        public string PrintReason { get; set; }
        public string DocumentStyle { get; set; }

        /// <summary>
        /// Not used, checked with code and only there for client display
        /// </summary>
        public string OfficeLocation { get; set; }
    }
}
