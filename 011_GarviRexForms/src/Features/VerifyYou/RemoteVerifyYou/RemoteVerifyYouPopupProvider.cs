/*
 * Handles the user's side of a remote VerifyYou request. A link token is validated with the API,
 * then an approval popup shows the request's reason and expiry, and the user's Approve or Reject
 * choice is posted back with any device data the requested scopes call for. The onPopupClosing
 * callback is stored in a field by ShowRemoteVerifyYouPopupFromLink, attached to the popup's
 * dismiss, and invoked after each submit. When DisplayRemoteVerifyApprovalPopup is called directly
 * with an authentication code, the reply goes through the code endpoint, and whatever callback the
 * last link call stored, or none, is used.
 */
namespace GarviRex.Forms.Features.VerifyYou.RemoteVerifyYou
{
    using GarviRex.Common.Unified.Compatibility;
    using GarviRex.Common.Unified.Features.VerifyYouRemote;
    using GarviRex.Forms.Helpers;
    using GarviRex.Forms.Network;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public class RemoteVerifyYouPopupProvider : IRemoteVerifyYouPopupProvider
    {
        private readonly IService<IApiClient> apiService;
        /// <summary>
        /// Shared by every popup this instance shows later. It stays null until a link has been
        /// opened.
        /// </summary>
        private Action? onPopupClosing;

        public RemoteVerifyYouPopupProvider(IService<IApiClient> apiService) =>
            this.apiService = apiService;

        public async Task ShowRemoteVerifyYouPopupFromLink(string linkToken, Action onPopupClosing)
        {
            this.onPopupClosing = onPopupClosing;
            await this.RequestRemoteSessionWithLinkToken(linkToken);
        }

        private async Task RequestRemoteSessionWithLinkToken(string linkToken)
        {
            var validateVerifyYouRemoteResult = await this.apiService.Execute(c => c.ValidateRemoteVerifyYouLink(linkToken));

            // Here no popup opens and onPopupClosing is not invoked; only the generic retry alert
            // appears.
            if (validateVerifyYouRemoteResult == null)
            {
                await DialogService.ShowAlert("Error", "There was an error submitting your response, please try again.", "Close");
                return;
            }
            else if (!string.IsNullOrEmpty(validateVerifyYouRemoteResult.Result?.ErrorMessage) || validateVerifyYouRemoteResult.HasErrors)
            {
                // A server error message on the result is shown first. Otherwise the first entry
                // of Errors is shown.
                await DialogService.ShowAlert("Error", validateVerifyYouRemoteResult.Result?.ErrorMessage ?? validateVerifyYouRemoteResult.Errors.First().ErrorMessage, "Close");
                return;
            }

            // A null code sends the later approval through the link endpoint.
            await this.DisplayRemoteVerifyApprovalPopup(null, linkToken, validateVerifyYouRemoteResult.Result);
        }

        public async Task DisplayRemoteVerifyApprovalPopup(string? code, string linkToken, VerifyYouRemoteContract contract)
        {
            // Both buttons share one submit path and differ only in the approved flag. The scopes
            // captured here decide which device data is sent.
            var popup = new RemoteVerifyYouApprovalPopup(identifier: "remoteVerifyApprovalPopup",
                                                   header: "Remote VerifyYou",
                                                   actionButtonText: "Approve",
                                                   actionButtonWork: popup => this.SubmitRemoteVerifyApproval(popup, code, linkToken, contract.DataScopes, true),
                                                   rejectButtonText: "Reject",
                                                   rejectButtonWork: popup => this.SubmitRemoteVerifyApproval(popup, code, linkToken, contract.DataScopes, false),
                                                   authenticationCode: code,
                                                   expirationTimestamp: contract.ExpirationTimestamp)
            {
                SubHeaderText = contract.ReasonText
            };
            popup.AddDismiss(this.onPopupClosing);

            await popup.Show(true);
        }

        private async Task SubmitRemoteVerifyApproval(RemoteVerifyYouBasePopup remoteVerifyYouApprovalPopup, string? code, string linkToken, VerifyYouRemoteDataScopes dataScopes, bool approved)
        {
            var processVerifyYouRemoteRequest = new VerifyYouRemoteResponseContract
            {
                Approve = approved
            };

            // Either vaccination scope sends the stored health-card JWS, keyed under
            // VaccinationStatus even when only VaccinationDate was requested. The value is null
            // when no card state exists, and it is attached whatever the approved flag.
            if (dataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationStatus) || dataScopes.HasFlag(VerifyYouRemoteDataScopes.VaccinationDate))
            {
                processVerifyYouRemoteRequest.DataAttributesFromDevice.Add(VerifyYouRemoteDataScopes.VaccinationStatus, Configuration.App.CovidHealthCardState?.Jws);
            }

            CommandResultBase<VerifyYouRemoteResultContract> approvalResult;

            // A non-empty code picks the code endpoint; a null or empty code falls back to the
            // link token.
            if (!string.IsNullOrEmpty(code))
            {
                approvalResult = await this.apiService.Execute(c => c.ProcessVerifyYouRemoteCode(code, processVerifyYouRemoteRequest));
            }
            else
            {
                approvalResult = await this.apiService.Execute(c => c.ProcessVerifyYouRemoteLink(linkToken, processVerifyYouRemoteRequest));
            }

            // The popup stays open and the pressed button is relabelled, so the user can send the
            // same choice again.
            if (approvalResult == null)
            {
                await DialogService.ShowAlert("Error", "There was an error submitting your response, please try again.", "Close");
                if (approved)
                {
                    remoteVerifyYouApprovalPopup.SetAcceptButtonText("Retry Approval");
                }
                else
                {
                    remoteVerifyYouApprovalPopup.SetRejectButtonText("Retry Rejection");
                }
            }
            else if (!string.IsNullOrEmpty(approvalResult.Result?.ErrorMessage) || approvalResult.HasErrors)
            {
                // The popup is closed before the alert, so no retry is offered for errors the
                // server reports.
                await remoteVerifyYouApprovalPopup.Dismiss();
                await DialogService.ShowAlert("Error", approvalResult.Result?.ErrorMessage ?? approvalResult.Errors.First().ErrorMessage, "Close");
            }
            else
            {
                await remoteVerifyYouApprovalPopup.Dismiss();
                if (approved)
                {
                    // This is an equality test, not HasFlag: only a request for CoarseAge alone
                    // gets the age wording. CoarseAge combined with any other scope is described
                    // as identity.
                    if (dataScopes == VerifyYouRemoteDataScopes.CoarseAge)
                    {
                        await DialogService.ShowAlert("Remote Verification Successful", "The requester has received verification of your age.", "Close");
                    }
                    else
                    {
                        await DialogService.ShowAlert("Remote Verification Successful", "The requester has received verification of your identity.", "Close");
                    }
                }
                else
                {
                    if (dataScopes == VerifyYouRemoteDataScopes.CoarseAge)
                    {
                        await DialogService.ShowAlert("Remote Verification Rejected", "You have chosen not to allow remote verification of your age.", "Close");
                    }
                    else
                    {
                        await DialogService.ShowAlert("Remote Verification Rejected", "You have chosen not to allow remote verification of your identity.", "Close");
                    }
                }
            }

            // Runs after every outcome, including the null-result case where the popup remains
            // open for a retry.
            this.onPopupClosing?.Invoke();
        }
    }
}
