/*
 * View model for a modal terms-of-use page. Initialize shows the response controls and the deny
 * option only when no user is logged in. Accepting marks the app's current user state as having
 * accepted the terms, logs this, and closes the modal without animation. Rejecting closes it with
 * the default animation and records nothing.
 */
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Infrastructure;
using GarviRex.Forms.Features.Users;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Dashboard
{
    public class TermsPageViewModel : BaseViewModel
    {
        private bool isDenyVisible;
        private bool isResponseNeeded;
        /// <summary>
        /// Shared by both handlers and set but never reset here, so after either button runs once,
        /// further taps on either do nothing.
        /// </summary>
        private bool isLoading;
        private string header = "Terms of Use";

        public TermsPageViewModel()
        {
            AcceptTermsCommand = new Command(async () => await HandleAcceptTerms());
            RejectTermsCommand = new Command(async () => await HandleRejectTerms());
        }

        public Command AcceptTermsCommand { get; set; }
        public Command RejectTermsCommand { get; set; }

        public bool IsResponseNeeded
        {
            get => isResponseNeeded;
            set
            {
                isResponseNeeded = value;
                OnPropertyChanged(nameof(IsResponseNeeded));
            }
        }

        public bool IsDenyVisible
        {
            get => isDenyVisible;
            set
            {
                isDenyVisible = value;
                OnPropertyChanged(nameof(IsDenyVisible));
            }
        }

        public string Header
        {
            get => header;
            set
            {
                header = value;
                OnPropertyChanged(nameof(Header));
            }
        }

        public void Initialize()
        {
            // Until this runs, both flags keep their default false.
            IsResponseNeeded = !AuthenticationState.IsLoggedIn();
            IsDenyVisible = !AuthenticationState.IsLoggedIn();
        }

        private async System.Threading.Tasks.Task HandleAcceptTerms()
        {
            if (isLoading) return;
            isLoading = true;

            var userState = App.CurrentUserState;
            userState.AcceptedTermsOfUse = true;
            // Assigning the state back makes the change go through App.CurrentUserState rather
            // than relying on the local reference.
            App.CurrentUserState = userState;

            App.Logger.Log("Accepted Terms", null);

            await Navigation.PopModalAsync(false);
        }

        private async System.Threading.Tasks.Task HandleRejectTerms()
        {
            if (isLoading) return;
            isLoading = true;

            await Navigation.PopModalAsync();
        }
    }
}
