/*
 * On a refreshLicense push, clears the stored license state, then requests the license, its
 * details and its rendered image in parallel. Each continuation writes its result into App state,
 * or the image to the license file, and logs an error when nothing usable arrives. After all three
 * finish, a RefreshLicense message tells subscribers to reload.
 */
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GarviRex.Forms.Notifications.NotificationType;

public class RefreshLicenseAction : NotificationAction
{
    private readonly IService<IApiClient> api;

    /// <summary>
    /// Runs while the static NotificationTypes array is built, so App.Resolve must be ready by the
    /// time NotificationAction is first used.
    /// </summary>
    public RefreshLicenseAction()
    {
        api = App.Resolve<IService<IApiClient>>();
    }

    public override string Key => "refreshLicense";

    protected override async Task ActionImplementation(string data)
    {
        await App.ClearLicenseState();

        var errorInfo = GarviRex.Forms.Helpers.DeviceInfo.Metadata;
        // The user's email is added only when known; the same dictionary serves all three error
        // logs below.
        if (App.CurrentUserState?.EmailAddress != null)
        {
            errorInfo.Add("User", App.CurrentUserState.EmailAddress);
        }

        var getLicenseTask = api.Execute(c => c.GetLicense(), false, false).ContinueWith(responseTask =>
        {
            var license = responseTask.Result;

            // A null response and a response with errors both take the error branch.
            if (license?.HasErrors == false)
            {
                App.LicenseState = license.Result;
            }
            else
            {
                App.Logger.LogError("Error Refreshing License (background)", errorInfo);
            }
        });

        var getLicenseDetailsTask = api.Execute(c => c.GetLicenseDetails(), false, false).ContinueWith(responseTask =>
        {
            var licenseDetails = responseTask.Result;

            if (licenseDetails?.HasErrors == false)
            {
                App.LicenseDetailsState = licenseDetails.Result;
            }
            else
            {
                App.Logger.LogError("Error Refreshing License Details (background)", errorInfo);
            }
        });

        // The continuation is an async lambda, so this task completes at the first await inside
        // it; the file write and the RefreshLicenseImage message can finish after WhenAll returns.
        var getLicenseFileTask = api.Execute(c => c.GetLicenseRendering(), false, false).ContinueWith(async responseTask =>
        {
            var rendering = responseTask.Result;

            if (rendering != null)
            {
                var imageBytes = await rendering.ReadAsByteArrayAsync();
                File.WriteAllBytes(LicenseFileHelper.GetLicenseFilePath(), imageBytes);
                MessagingCenter.Send(App.MessageCenterSubscriber, "RefreshLicenseImage");
            }
            else
            {
                App.Logger.LogError("Error Refreshing License Image (background)", errorInfo);
            }
        });

        // Waits for the three continuations, then sends RefreshLicense.
        await Task.WhenAll(getLicenseTask, getLicenseDetailsTask, getLicenseFileTask);
        MessagingCenter.Send(App.MessageCenterSubscriber, MessageCenterKeys.RefreshLicense);
    }
}
