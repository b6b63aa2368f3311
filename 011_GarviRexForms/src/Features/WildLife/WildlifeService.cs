/*
 * Hands wildlife-agency actions off to the device: it pre-fills a text message, opens the phone
 * dialer, or asks the backend for a sign-in URL and shows it in the browser. Errors from the
 * device calls are caught and returned as a WildlifeResult with Error set and a message. The two
 * URL methods follow the same path: IsValidAccount checks the state held on App, a
 * WildlifeLoginRequestDto is built from that state, ApiService fetches the URL, and
 * OpenWildlifePage opens it.
 */
using System;
using System.Threading.Tasks;
using Torvevik.Core.Common.Commands;
using GarviRex.Common.Unified.Features.Wildlife;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Models.Wildlife;
using GarviRex.Forms.Network;
using Xamarin.Essentials;

namespace GarviRex.Forms.Features.WildLife
{
    public class WildlifeService : IWildlifeService
    {
        /// <summary>
        /// Both numbers are read once in the constructor, so a config change made later does not
        /// reach an existing instance.
        /// </summary>
        private readonly string callPhoneNumber;
        private readonly string textToTagNumber;
        private readonly ApiService apiService;

        public WildlifeService(ApiService apiService)
        {
            this.apiService = apiService;
            // The null-conditional read means a missing ConfigState, or an empty or null number in
            // it, falls back to the built-in number.
            this.callPhoneNumber = !string.IsNullOrEmpty(App.ConfigState?.WildlifeCallPhoneNumber) ? App.ConfigState.WildlifeCallPhoneNumber : "555-010-0198";
            this.textToTagNumber = !string.IsNullOrEmpty(App.ConfigState?.WildlifeTextToTagNumber) ? App.ConfigState.WildlifeTextToTagNumber : " 555-010-0188";
        }
        public async Task<WildlifeResult> OpenSmsMessage()
        {
            try
            {
                // The message body starts as "REPORT" and is addressed to the text-to-tag number;
                // ComposeAsync only opens the compose screen, and the user still sends the
                // message.
                var message = new SmsMessage("REPORT", this.textToTagNumber);
                await Sms.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "SMS not supported by this device"
                };
            }
            catch (Exception ex)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = ex.Message,
                }; ;
            }
            return new WildlifeResult
            {
                Error = false,
            };
        }
        public GarviRex.Forms.Models.Wildlife.WildlifeResult OpenPhoneDialer()
        {
            try
            {
                // Open is synchronous and only shows the dialer with the number filled in; it does
                // not place the call.
                PhoneDialer.Open(this.callPhoneNumber);
            }
            catch (FeatureNotSupportedException)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "Phone calls are not supported by this device"
                };
            }
            catch (Exception ex) 
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = ex.Message
                };
            }
            return new WildlifeResult
            {
                Error = false,
            };
        }

        public async Task<GarviRex.Forms.Models.Wildlife.WildlifeResult> OpenTagsUrl()
        {
            // This check runs before the DTO is built, so the property reads below never reach a
            // null App.LicenseState or App.WildlifeCardState.
            if (!this.IsValidAccount())
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "There was an error accessing your Game Agency Tags"
                };
            }

            var requestModel = new WildlifeLoginRequestDto
            {
                CustomerId = App.WildlifeCardState.CustomerId,
                SportsmanId = App.WildlifeCardState.SportsmanId,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber
            };

            // Because of ConfigureAwait(false), the code after this await can resume off the UI
            // thread, which is why OpenWildlifePage switches back to the main thread.
            var result = await this.apiService.Execute((x) => x.GetWildlifeTagsUrl(requestModel),
                    showErrors: true,
                    showLoading: false)
                .ConfigureAwait(false);
            // A null response and a response with errors both give the same generic message, so
            // the caller cannot tell them apart.
            if (result == null || result.HasErrors)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "There was an error accessing your Game Agency Tags"
                };
            }

            // result.Result holds the URL string that is passed to the browser.
            var webResult = await OpenWildlifePage(result.Result).ConfigureAwait(false);
            return webResult;
        }

        /// <summary>
        /// Same flow as OpenTagsUrl; only the endpoint and the error text are different.
        /// </summary>
        public async Task<GarviRex.Forms.Models.Wildlife.WildlifeResult> OpenDashboardUrl()
        {
            if (!this.IsValidAccount())
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "There was an error accessing your Game Agency Account"
                };
            }
            var requestModel = new WildlifeLoginRequestDto
            {
                CustomerId = App.WildlifeCardState.CustomerId,
                SportsmanId = App.WildlifeCardState.SportsmanId,
                DriversLicenseNumber = App.LicenseState.DriverLicenseNumber
            };
            var result = await this.apiService.Execute((x) => x.GetWildlifeDashboardUrl(requestModel),
                    showErrors: true,
                    showLoading: false)
                .ConfigureAwait(false);
            if (result == null || result.HasErrors)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = "There was an error accessing your Game Agency Account"
                };
            }

            var webResult = await OpenWildlifePage(result.Result).ConfigureAwait(false);
            return webResult;
        }

        /// <summary>
        /// All five conditions must hold. For example, a CustomerId of 0, or an empty SportsmanId,
        /// fails the check even when a driver license number is present.
        /// </summary>
        private bool IsValidAccount()
        {
            return App.LicenseState != null &&
                   !string.IsNullOrEmpty(App.LicenseState.DriverLicenseNumber) &&
                   App.WildlifeCardState != null &&
                   App.WildlifeCardState.CustomerId > 0 &&
                   !string.IsNullOrEmpty(App.WildlifeCardState.SportsmanId);
        }

        private async Task<GarviRex.Forms.Models.Wildlife.WildlifeResult> OpenWildlifePage(string url)
        {
            try
            {
                // Opening the browser must happen on the main thread. An exception thrown by
                // OpenAsync comes back through the awaited task and is caught below.
                // SystemPreferred asks for the platform's in-app browser where one exists.
                await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() => Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred));
            }
            catch (Exception ex)
            {
                return new GarviRex.Forms.Models.Wildlife.WildlifeResult
                {
                    Error = true,
                    Message = ex.Message
                };
            }
            // Success carries no Message; only Error is set.
            return new WildlifeResult
            {

                Error = false,
            };
        }
    }
}
