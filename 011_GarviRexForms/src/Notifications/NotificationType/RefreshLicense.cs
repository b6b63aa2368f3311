/*
 * Handles the "refreshLicense" push action. It clears the stored license state, then starts three
 * API requests side by side: license, license details and license rendering. A continuation on
 * each request either stores the result in App or logs an error with device metadata and the
 * user's email. The rendering continuation writes the image file and then sends
 * RefreshLicenseImage.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Common.Unified.Features.Licenses;
using Xamarin.Forms;
using IService = GarviRex.Forms.Network.IService<GarviRex.Forms.Network.IApiClient>;

namespace GarviRex.Forms.Notifications.NotificationType
{
    public class RefreshLicense: NotificationAction
    {
        private readonly IService<IApiClient> api;

        public RefreshLicense()
        {
            api = App.Resolve<IService>();
        }
        public override string Key => "refreshLicense";

        protected override async Task ActionImplementation(string data)
        {
            App.ClearLicenseState();

            // One dictionary is built here and shared by all three continuations.
            var errorInfo = DeviceInfo.Metadata;
                                    
            if (App.CurrentUserState?.EmailAddress != null)
            {
                errorInfo.Add("User", App.CurrentUserState.EmailAddress);
            }

            var refreshLicensePagesTask = api.Execute((IApiClient c) => c.GetLicense(), false, false, "Oops")
                .ContinueWith(responseTask =>
                {
                    // Reading Result on a faulted Execute task throws an AggregateException, which
                    // faults this continuation and then the WhenAll below.
                    var response = responseTask.Result;

                    // Evaluates true only when the response exists and HasErrors is false. A null
                    // response goes to the error log.
                    if (response?.HasErrors == false)
                    {
                        App.LicenseState = response.Result;
                    }
                    else
                    {
                        App.Logger.LogError("Error Refreshing License (background)", errorInfo);
                    }
                });

            var refreshLicenseDetailsPagesTask = api.Execute((IApiClient c) => c.GetLicenseDetails(), false, false, "Oops")
                .ContinueWith(responseTask =>
                {
                    var response = responseTask.Result;

                    if (response?.HasErrors == false)
                    {
                        App.LicenseDetailsState = response.Result;
                    }
                    else
                    {
                        App.Logger.LogError("Error Refreshing License Details (background)", errorInfo);
                    }
                });

            var refreshLicenseImageTask = api.Execute((IApiClient c) => c.GetLicenseRendering(), false, false, "Oops")
                .ContinueWith(async responseTask =>
                {
                    var response = responseTask.Result;

                    if (response != null)
                    {
                        var content = await response.ReadAsByteArrayAsync();

                        // Overwrites the license image file before subscribers are told to reload
                        // it.
                        System.IO.File.WriteAllBytes(LicenseFileHelper.GetLicenseFilePath(), content);

                        MessagingCenter.Send(App.MessageCenterSubscriber, MessageCenterKeys.RefreshLicenseImage);
                    }
                    else
                    {
                        App.Logger.LogError("Error Refreshing License Image (background)", errorInfo);
                    }
                });


            await Task.WhenAll(refreshLicensePagesTask, refreshLicenseDetailsPagesTask, refreshLicenseImageTask);
        }
    }
}
