/*
 * Refreshes the license data held on App from the API and keeps dependent state consistent.
 * RefreshLicenseState compares the stored license and audit numbers with the fresh response and
 * clears mdl state when the license number differs. When a previously known value changed, it also
 * clears license state, reloads details, resets to the dashboard and alerts the user. The
 * remaining methods load details, delete the license on the server before clearing it locally, and
 * deserialize a bundled sample.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Network;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GarviRex.Forms.Helpers
{
    public static class LicenseStateHelper
    {
        public static async Task<CommandResultBase> RefreshLicenseState(ApiService api, bool showLoading = true, bool showErrors = true)
        {
            // With no previous state both numbers stay empty, so a first load does not trigger the
            // update message below.
            var currentLicenseNumber = string.Empty;
            var currentAuditNumber = string.Empty;
            if (App.LicenseState != null)
            {
                currentLicenseNumber = App.LicenseState.DriverLicenseNumber;
                currentAuditNumber = App.LicenseState.AuditNumber;
            }

            var licenseResponse = await api.Execute(
                c => c.GetLicense(),
                showLoading: showLoading,
                showErrors: showErrors);

            if (licenseResponse?.HasErrors == false)
            {
                // This also runs on a first load, since an empty previous number differs from any
                // fetched one.
                if (currentLicenseNumber != licenseResponse.Result.DriverLicenseNumber)
                {
                    App.ClearMdlState();
                }

                App.LicenseState = licenseResponse.Result;

                // Clear mdl and license data if license number changed
                // Show a pop up informing user of updated
                var shouldShowLicenseUpdatedMessage =
                    !string.IsNullOrEmpty(currentLicenseNumber) &&
                    licenseResponse.Result.DriverLicenseNumber != currentLicenseNumber ||

                    !string.IsNullOrEmpty(currentAuditNumber) &&
                    currentAuditNumber != licenseResponse.Result.AuditNumber;

                // && binds tighter than ||, so the condition holds when a previously known license
                // number changed or a previously known audit number changed. For example, a
                // previous audit of 'A1' and a fetched 'A2' qualifies even with the same license
                // number. The alert at the end is not awaited, so the method returns without
                // waiting for the user to close it.
                if (shouldShowLicenseUpdatedMessage)
                {
                    await App.ClearLicenseState();
                    // LicenseState is assigned again after the clear, so details are fetched and
                    // the dashboard is built with the new license in place.
                    App.LicenseState = licenseResponse.Result;

                    await RefreshLicenseDetailsState(api, showLoading, showErrors);

                    // Reset to dashboard root page
                    Application.Current.MainPage = App.Resolve<DashboardPage>();

                    // Show pop up message
                    DialogService.ShowAlert("License Updated", "We noticed that your license recently changed so we updated your digital license to the latest issuance.", "Close");
                }
            }

            return licenseResponse;
        }

        public static async Task<bool> RefreshLicenseDetailsState(ApiService api, bool showLoading = true, bool showErrors = true)
        {
            var licenseDetailsResponse = await api.Execute(
                c => c.GetLicenseDetails(),
                showLoading: showLoading,
                showErrors: showErrors);

            // A null response, or one with errors, gives false and leaves LicenseDetailsState
            // unchanged.
            if (licenseDetailsResponse?.HasErrors != false) return false;

            App.LicenseDetailsState = licenseDetailsResponse.Result;

            return true;
        }

        public static async Task<bool> DeleteLicense(ApiService api)
        {
            var result = await api.Execute(
                    c => c.DeleteLicense(),
                    showLoading: true,
                    showErrors: true);

            // Local license state is cleared only after the server delete succeeds.
            if (result?.HasErrors != false) return false;

            await App.ClearLicenseState();

            return true;
        }

        /// <summary>
        /// Deserializes the bundled sample text afresh on every read.
        /// </summary>
        public static LicenseDetailsContract SampleLicenseDetailsState => JsonConvert.DeserializeObject<LicenseDetailsContract>(Resources.SampleLicenseDetailsResponse);
    }
}
