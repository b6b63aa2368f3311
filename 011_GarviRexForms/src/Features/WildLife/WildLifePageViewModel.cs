/*
 * The card-derived properties keep no copy of their own and read App.WildlifeCardState on every
 * get. Refresh therefore raises a change for all of them after the card is stored or deleted. The
 * status command either fetches the card or removes it, depending on whether one is stored. The
 * tag and account commands delegate to IWildlifeService and pass its result to ShowResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Wildlife;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Extensions;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Models.Wildlife;
using GarviRex.Forms.Network;
using GarviRex.Forms.Services;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.WildLife
{
    /// <summary>
    /// View model of the wildlife page: shows the card kept in App.WildlifeCardState, adds it from
    /// the server or removes it from the device, and opens the licensing site for tags and the
    /// account.
    /// </summary>
    public class WildLifePageViewModel : BaseViewModel
    {
        /// <summary>
        /// The action sheet returns the label that was tapped, so these constants serve both as
        /// button text and as switch cases; changing one changes both.
        /// </summary>
        private const string ValidateOnline = "Validate Online";
        private const string TextToTag = "Text to Tag";
        private const string CallToTag = "Call to Tag";

        private readonly IWildlifeService wildlifeService;
        private readonly ApiService apiService;

        public WildLifePageViewModel(IWildlifeService wildlifeService, ApiService apiService, IOpenUrlService openUrlService)
        {
            this.wildlifeService = wildlifeService;
            this.apiService = apiService;

            StatusActionCommand = new AsyncCommand(ExecuteStatusActionCommand);
            ValidateTagCommand = new AsyncCommand(ExecuteValidateTagCommand);
            AccountCommand = new AsyncCommand(async () => await ShowResult(await wildlifeService.OpenDashboardUrl()));
            MoreInformationCommand = new AsyncCommand(() => openUrlService.Open("https://www.wlf.dorneto.gov/"));
        }

        public IAsyncCommand StatusActionCommand { get; }

        public IAsyncCommand ValidateTagCommand { get; }

        public IAsyncCommand AccountCommand { get; }

        public IAsyncCommand MoreInformationCommand { get; }

        /// <summary>
        /// Each card property reads this on every get, so bindings see whatever
        /// App.WildlifeCardState holds when they re-read.
        /// </summary>
        private static WildlifeCardState Card => App.WildlifeCardState;

        public bool HasLicenseBound => Card != null;

        /// <summary>
        /// The add button shows while no card is stored; with a card the page offers Remove.
        /// </summary>
        public bool IsStatusVisible => !HasLicenseBound;

        public string StatusActionText => "Add My RALDEVIA Licenses";

        public Color StatusActionColor => Colors.WildlifeGreen;

        public string LastName => Card?.LastName;

        /// <summary>
        /// The interpolation turns a null middle name into empty, and Trim then drops the trailing
        /// space, so "Ann " becomes "Ann".
        /// </summary>
        public string GivenName => Card == null ? null : $"{Card.FirstName} {Card.MiddleName}".Trim();

        public DateTimeOffset? BirthDate => Card?.BirthDate;

        public string SportsmanId => Card?.SportsmanId;

        public string HunterCertification => Card?.HunterCertification;

        public bool HasDuckStamp => Card?.HasDuckStamp == true;

        public bool IsRevoked => Card?.IsRevoked == true;

        /// <summary>
        /// Lifetime requires the card not to be revoked and at least one unrevoked credential whose
        /// name contains "Lifetime" in any letter case. Null categories or null credential lists
        /// count as none.
        /// </summary>
        public bool HasLifeTimeLicense => !IsRevoked && Categories?.Any(x => x.Credentials?.Any(c =>
            !c.IsRevoked && c.Name?.IndexOf("Lifetime", StringComparison.OrdinalIgnoreCase) >= 0) == true) == true;

        /// <summary>
        /// Revoked takes precedence over Lifetime, and a card that is neither shows no status text.
        /// </summary>
        public string WildlifeStatus => IsRevoked ? "REVOKED" : HasLifeTimeLicense ? "Lifetime" : string.Empty;

        public List<WildlifeCategoryDto> Categories => Card?.Categories;

        public bool HasCredentials => Categories?.Any(x => x.Credentials?.Any() == true) == true;

        public string LicenseStatusText => HasCredentials ? "Licenses, Permits and Certifications" : "No current licenses were found.";

        public bool HasTags => Card.HasTags();

        /// <summary>
        /// Tells the page that every property may have changed, after the stored card changed.
        /// </summary>
        public void Refresh()
        {
            // An empty property name asks bindings to re-read every property, which is needed
            // because none of them raise their own change events.
            OnPropertyChanged(string.Empty);
        }

        private async Task ExecuteStatusActionCommand()
        {
            if (HasLicenseBound)
            {
                // Declining the confirmation leaves the stored card in place and returns.
                if (await DialogService.ShowConfirm("Remove Licenses", "Are you sure you want to remove your RALDEVIA licenses from this device?", "Remove", "Cancel"))
                {
                    WildlifeCardHelper.Delete();
                    Refresh();
                }

                return;
            }

            var result = await apiService.Execute(x => x.GetWildlifeCard());

            // A null result means Execute has already told the user what went wrong.
            if (result == null)
            {
                return;
            }

            if (result.HasErrors || result.Result == null)
            {
                // Server errors are joined with a blank line between them, so two errors show as
                // two paragraphs. A success that carries no card gets the fixed not-found message
                // instead.
                await DialogService.ShowError(result.HasErrors
                    ? string.Join("\n\n", result.Errors.Select(x => x.ErrorMessage))
                    : "Your RALDEVIA licenses could not be found.");
                return;
            }

            // Serializing and deserializing copies the server DTO's fields into a
            // WildlifeCardState, which derives from WildlifeCardDto but is a distinct type.
            App.WildlifeCardState = JsonConvert.DeserializeObject<WildlifeCardState>(JsonConvert.SerializeObject(result.Result));
            Refresh();
        }

        private async Task ExecuteValidateTagCommand()
        {
            // Cancel, or any choice other than the three labels, matches no case, so nothing
            // happens.
            var choice = await DialogService.ShowActionSheet("Validate My Tags", "Cancel", null, new[] { ValidateOnline, TextToTag, CallToTag });

            switch (choice)
            {
                case ValidateOnline:
                    await ShowResult(await wildlifeService.OpenTagsUrl());
                    break;
                case TextToTag:
                    await ShowResult(await wildlifeService.OpenSmsMessage());
                    break;
                case CallToTag:
                    // OpenPhoneDialer returns its result directly, so there is no await here.
                    await ShowResult(wildlifeService.OpenPhoneDialer());
                    break;
            }
        }

        private static async Task ShowResult(WildlifeResult result)
        {
            // A successful result shows nothing; only a failure shows its Message.
            if (result.Error)
            {
                await DialogService.ShowError(result.Message);
            }
        }
    }
}
