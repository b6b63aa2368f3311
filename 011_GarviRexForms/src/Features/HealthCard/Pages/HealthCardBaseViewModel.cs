/*
 * Provisions a health card and turns the server's search outcome into user dialogs. ProvisionSelf
 * builds a request from the app's cached license and license-detail state and passes it to
 * Provision. Provision calls the health card service with error display off, then picks one dialog
 * from the returned search response type. The failure and mismatch dialogs offer an assistance
 * button that sends a "NavigateToSettingsHealthTab" message. The model is returned even after a
 * dialog is shown; only a null service result yields null.
 */
using System.Globalization;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.HealthCards;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Forms.Configuration;
using static GarviRex.Forms.Configuration.App;
using GarviRex.Forms.Credentials.Domain;
using GarviRex.Forms.Credentials.Helpers;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Features.HealthCard.Domain;
using GarviRex.Forms.Features.HealthCard.Services;
using GarviRex.Forms.Helpers;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.HealthCard.Pages
{
    public class HealthCardBaseViewModel : BaseViewModel
    {
        private readonly IHealthCardService healthCardService;

        public HealthCardBaseViewModel(IHealthCardService healthCardService)
        {
            this.healthCardService = healthCardService;
        }

        public async Task<HealthCardModel> ProvisionSelf()
        {
            // Falling back to an empty license keeps the request buildable when no license state
            // is cached; the number and name fields then carry whatever an empty contract holds.
            var license = App.LicenseState ?? new LicenseContract();
            // ReferenceId is not set here. DateOfBirth is null when no license details are cached;
            // otherwise it is formatted with the invariant culture, so the string does not vary
            // with the device locale.
            return await Provision(new HealthCardProvisionModel
            {
                Ownership = Ownership.Self,
                Number = license.DriverLicenseNumber,
                Type = CredentialType.LAHealthCard,
                LegacyJWS = App.CovidHealthCardState?.Jws,
                DriversLicenseNumber = license?.DriverLicenseNumber,
                AuditNumber = license?.AuditNumber,
                FirstName = license?.FirstName,
                MiddleName = license?.MiddleName,
                LastName = license?.LastName,
                Suffix = license?.Suffix,
                DateOfBirth = App.LicenseDetailsState?.DateOfBirth
                    .ToString(CultureInfo.InvariantCulture),
                IssuePartiallyVaccinatedHealthCards = true
            });
        }

        public async Task<HealthCardModel> Provision(HealthCardProvisionModel model)
        {
            var config = RequestConfig.Default;
            // Error display is turned off for the service call, because this method reports
            // outcomes through its own dialogs below.
            config.ShowErrors = false;
            var provision = await healthCardService.Provision(config, model);

            // A null service result shows the general error and returns null, so callers must
            // check for null before reading the model.
            if (provision == null)
            {
                await ShowGeneralErrorDialog();
                return null;
            }

            // Branch order matters: the Self-owned NotFound case with a ReferenceId must be tested
            // before plain NotFound, or it would show "Not Found" instead of "No Longer
            // Accessible". Any other response type shows no dialog.
            var buttonText = "Tap here for Assistance";
            // If Searching fails, display general error message
            if (provision.SearchResponseType == SearchHealthCardResponseType.Error)
                await ShowGeneralErrorDialog(provision.SearchResponseMessage);
            // represents multiple matches
            else if (provision.SearchResponseType == SearchHealthCardResponseType.Requery)
                await ShowDialogWithActionButton("Multiple Matches Found",
                    provision.SearchResponseMessage,
                    buttonText,
                    () => MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToSettingsHealthTab"));
            // If ones card is revoked or failed
            else if (provision.SearchResponseType == SearchHealthCardResponseType.NotFound &&
                     model.Ownership == Ownership.Self &&
                     model.ReferenceId != null)
                await ShowDialogWithActionButton("No Longer Accessible",
                    HealthCardErrorMessages.NoLongerAccessible,
                    buttonText,
                    () => MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToSettingsHealthTab"));
            // represents 0 matches
            else if (provision.SearchResponseType == SearchHealthCardResponseType.NotFound)
                await ShowDialogWithActionButton("Not Found",
                    provision.SearchResponseMessage,
                    buttonText,
                    () => MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToSettingsHealthTab"));
            else if (provision.SearchResponseType == SearchHealthCardResponseType.GuardianNotFound)
                await ShowDialogWithActionButton("Guardian Mismatch",
                    provision.SearchResponseMessage,
                    buttonText,
                    () => MessagingCenter.Send(App.MessageCenterSubscriber, "NavigateToSettingsHealthTab"));

            return provision;
        }

        /// <summary>
        /// "Close" is the first button and buttonText the second; pressing Close runs nothing
        /// further.
        /// </summary>
        private async Task ShowDialogWithActionButton(string title, string message, string buttonText, System.Action buttonAction)
        {
            var result = await DialogService.ShowConfirm(
                title,
                message,
                "Close",
                buttonText);
            if (!result) // Clicked second button (action button)
                buttonAction.Invoke();
        }
        
        private async Task ShowGeneralErrorDialog(string message = "")
        {
            // A null or empty message falls back to the general error text, so the Error branch
            // still shows something when the server sends no message.
            await DialogService.ShowError(!string.IsNullOrEmpty(message) ? message : HealthCardErrorMessages.GeneralError);
        }
    }
}
