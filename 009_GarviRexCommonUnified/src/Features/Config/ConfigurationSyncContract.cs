using System.Collections.Generic;
using GarviRex.Common.Unified.Features.DigitalCertificates;
using GarviRex.Common.Unified.Features.HealthCards.CovidSearch;
using GarviRex.Common.Unified.Features.Hotlines;
using GarviRex.Common.Unified.Features.Users;
using GarviRex.Common.Unified.Features.VerifyYou;

namespace GarviRex.Common.Unified.Features.Config
{
    /// <summary>
    /// Data that is fetched on first login or an app resume/auto refresh (after x time passes on page) is refreshed on this object.
    /// The intention is to have a single fetch that has all the information we need to keep our application running.
    /// If we decide we need more information periodically, it can be added here.
    /// 
    /// Current items:
    ///     - Update Prompt for the App
    ///     - Device Updates
    ///     - Trust list items for digital cert/verify you scanning
    ///     - Verify you pro company list for verify you go
    ///     - Covid vaccination definitions used by digital cert and verify you scanning
    /// </summary>
    public class ConfigurationSyncContract
    {
        /// <summary>
        /// Null lists mean nothing was sent; the sync does not itself distinguish that from an
        /// intentionally empty list.
        /// </summary>
        public List<DigitalCertificateTrustContract> DigitalCertificateTrustContracts { get;  set; }
        public List<VerifyYouProCompanyContract> VerifyYouProCompanies { get;  set; }
        public List<KnownVaccination> KnownVaccinations { get; set; }
        public List<HotlineDto> Hotlines { get; set; }
        /// <summary>
        /// Nullable so that "not sent" is distinct from false.
        /// </summary>
        public bool? SendLicenseReminderEmail { get; set; }
        public bool UpdateAvailable { get; set; }
        public DeviceContract DeviceContract { get; set; }
        public bool MdlAllowed { get; set; }
        public bool VRAllowed { get; set; }
        public bool VRRenewalAllowed { get; set; }
        public bool MCOAllowed { get; set; }
    }
}
