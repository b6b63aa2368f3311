/*
 * Exposes license status text, a relative last-update time, an icon state string and theme colors
 * for binding, and each setter raises a property-change notification. ActiveLicenseCommand fills
 * these from the shared App.LicenseState, showing green "VALID" or dark red with the raw status,
 * and picks light or dark surface colors from App.IsNightMode. RefreshLicenseInfoCommand refreshes
 * through LicenseStateHelper with the injected ApiService, sets the icon to fail or succeed, flags
 * App.FailedRefresh on errors, and otherwise recomputes the status and time from App.LicenseState.
 */
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Forms.Network;
using System;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.License
{
    public class ActiveLicenseViewModel : BaseViewModel
    {
        #region Data Members
        /// <summary>
        /// Set once in the constructor and used only as the argument to the license refresh.
        /// </summary>
        private ApiService apiService;

        private string licenseStatus = string.Empty;
        private string validIconStatus;
        private string lastUpdate = string.Empty;
        /// <summary>
        /// These keep their default Color until ActiveLicenseCommand runs; a refresh changes only
        /// the status bar color.
        /// </summary>
        Color statusBarColor, licenseHolderColor, buttonHolderColor, textColor;
        #endregion

        #region Constructors
        public ActiveLicenseViewModel(ApiService apiService)
        {
            this.apiService = apiService;

            ActiveLicenseCommand = new Command(ExecuteActiveLicense);
            RefreshLicenseInfoCommand = new Command(ExecuteRefreshLicenseInfo);
        }
        #endregion

        #region Properties
        public Command ActiveLicenseCommand { get; private set; }
        public Command RefreshLicenseInfoCommand { get; private set; }

        public string LicenseStatus
        {
            get { return licenseStatus; }
            set
            {
                licenseStatus = value;
                OnPropertyChanged(nameof(LicenseStatus));
            }
        } 
        public string LastUpdate
        {
            get { return lastUpdate; }
            set
            {
                lastUpdate = value;
                OnPropertyChanged(nameof(LastUpdate));
            }
        }
        public Color StatusBarColor
        {
            get { return statusBarColor; }
            set
            {
                statusBarColor = value;
                OnPropertyChanged(nameof(StatusBarColor));
            }
        }
        public Color LicenseHolderColor
        {
            get { return licenseHolderColor; }
            set
            {
                licenseHolderColor = value;
                OnPropertyChanged(nameof(LicenseHolderColor));
            }
        }
        public Color ButtonHolderColor
        {
            get { return buttonHolderColor; }
            set
            {
                buttonHolderColor = value;
                OnPropertyChanged(nameof(ButtonHolderColor));
            }
        }
        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                OnPropertyChanged(nameof(TextColor));
            }
        }
        public string ValidIconStatus
        {
            get { return validIconStatus; }
            set
            {
                validIconStatus = value;
                OnPropertyChanged(nameof(ValidIconStatus));
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns before touching anything when no license state exists, so bound values keep
        /// their earlier ones, initially empty strings and default colors.
        /// </summary>
        private void ExecuteActiveLicense(object obj)
        {
            if (App.LicenseState == null)
                return;

            // Marked as succeeded regardless of status, because this shows stored state rather
            // than the outcome of a fetch.
            ValidIconStatus = "refreshSucceed";
            LastUpdate = RelativeTime.TimeAgo(App.LicenseState.LastUpdateDateUtc, false);

            // A valid status gives green and the fixed text "VALID"; any other status gives dark
            // red and shows PersonalStatus as it is.
            if (LicenseStatusHelper.IsValid(App.LicenseState.PersonalStatus))
            {
                StatusBarColor = Colors.Green;
                LicenseStatus = "VALID";
            }
            else
            {
                StatusBarColor = Colors.DarkRed;
                LicenseStatus = App.LicenseState.PersonalStatus;
            }

            // Day mode uses light surfaces with black text; night mode inverts them so the text
            // stays readable.
            if (!App.IsNightMode)
            {
                LicenseHolderColor = Colors.White;
                ButtonHolderColor = Colors.LightGray;
                TextColor = Colors.Black;
            }
            else
            {
                LicenseHolderColor = Colors.Black;
                ButtonHolderColor = Colors.Charcoal;
                TextColor = Colors.White;
            }
        }
        /// <summary>
        /// A null result sets the fail icon and changes nothing else, so the last shown status and
        /// time stay on screen.
        /// </summary>
        private async void ExecuteRefreshLicenseInfo(object obj)
        {
            App.Logger.Log("Refreshed License", null);

            var result = await LicenseStateHelper.RefreshLicenseState(apiService, true, true);
            if (result == null)
            {
                ValidIconStatus = "refreshFail";
                return;
            }

            // The icon is reassigned only when it differs, because the setter raises a change
            // notification even for an equal value.
            if (result.HasErrors && ValidIconStatus != "refreshFail")
            {
                ValidIconStatus = "refreshFail";
            }
            else if (!result.HasErrors && ValidIconStatus != "refreshSucceed")
            {
                ValidIconStatus = "refreshSucceed";
            }

            // On errors, App.FailedRefresh is set and the earlier status text, colors and time are
            // left as they were.
            if (result.HasErrors)
            {
                App.FailedRefresh = true;
                return;
            }

            // Uses the same valid or invalid rule as ActiveLicenseCommand, read from
            // App.LicenseState after a refresh without errors.
            if (LicenseStatusHelper.IsValid(App.LicenseState.PersonalStatus))
            {
                StatusBarColor = Colors.Green;
                LicenseStatus = "VALID";
            }
            else
            {
                StatusBarColor = Colors.DarkRed;
                LicenseStatus = App.LicenseState.PersonalStatus;
            }

            LastUpdate = RelativeTime.TimeAgo(App.LicenseState.LastUpdateDateUtc, false);
        }
        #endregion
    }
}
