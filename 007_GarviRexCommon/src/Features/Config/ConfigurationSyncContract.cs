/*
 * Configuration the client synchronises: the VerifyYou Pro companies, reminder and update flags,
 * and the device record.
 */
using GarviRex.Common.Features.HealthCards;
using GarviRex.Common.Features.Users;
using GarviRex.Common.Features.VerifyYou;

namespace GarviRex.Common.Features.Config;

public class ConfigurationSyncContract
{
    public List<VerifyYouProCompanyContract> VerifyYouProCompanies { get; set; }

    /// <summary>
    /// Nullable, so null (left unset) stays distinct from an explicit false.
    /// </summary>
    public bool? SendLicenseReminderEmail { get; set; }

    public bool UpdateAvailable { get; set; }

    public DeviceContract DeviceContract { get; set; }
}
