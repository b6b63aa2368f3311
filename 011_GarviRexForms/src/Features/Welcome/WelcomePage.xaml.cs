using System;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Account;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Users;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Welcome
{
    /// <summary>
    /// First page shown without an API key or PIN: leads to log in or to creating an account.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : ContentPage
    {
        readonly ILoginSettings loginSettings;

        public WelcomePage(ILoginSettings loginSettings)
        {
            this.loginSettings = loginSettings;

            InitializeComponent();

            NavigationPage.SetBackButtonTitle(this, string.Empty);
            lblVersion.Text = "Version " + VersionTracking.CurrentVersion + "." + VersionTracking.CurrentBuild;
        }

        async void HandleLoginClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(App.Resolve<LoginPage>());
        }

        /// <summary>
        /// The same steps as the login page's create account link: terms first, then the account
        /// page once they are accepted.
        /// </summary>
        async void HandleCreateAccountClicked(object sender, EventArgs e)
        {
            App.CurrentUserState = new UserState();
            loginSettings.KeepLoggedIn = true;

            await Task.Yield();

            var termsPage = App.Resolve<TermsPage>();
            termsPage.Disappearing += async (s, args) =>
            {
                if (App.CurrentUserState.AcceptedTermsOfUse)
                {
                    await Navigation.PushAsync(App.Resolve<CreateAccountPage>());
                }
            };

            await Navigation.PushModalAsync(termsPage);
        }
    }
}
