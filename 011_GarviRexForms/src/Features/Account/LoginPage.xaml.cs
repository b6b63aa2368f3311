/*
 * Drives the login screen's links. Tapping the create-account label resets the user state and
 * opens the terms page modally; when that page closes, account creation follows only if the terms
 * were accepted. Tapping the forgot-password label pushes its own page. Tap recognizers are
 * attached in OnAppearing and removed after each push, and on iOS the terms page's closing
 * reattaches them.
 */
using System;
using System.Threading.Tasks;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Features.Dashboard;
using GarviRex.Forms.Features.Users;
using GarviRex.Forms.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPage
	{
		readonly ILoginSettings loginSettings;
        /// <summary>
        /// Both recognizers are created once and reused, so the Contains checks when adding and
        /// removing them compare the same instances.
        /// </summary>
        TapGestureRecognizer registerAccountClicked;
        TapGestureRecognizer forgotPasswordClicked;

        public LoginPage(LoginPageViewModel viewModel, ILoginSettings loginSettings)
		{
			this.loginSettings = loginSettings;

			InitializeComponent();

            registerAccountClicked = new TapGestureRecognizer(HandleRegisterAccountClicked);

            forgotPasswordClicked = new TapGestureRecognizer(HandleForgotPasswordClicked);

            viewModel.Navigation = Navigation;

            BindingContext = viewModel;
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            SetViewsForIpad();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AddGestureRecognizers();
            // Subscribed here and removed in OnDisappearing, so each appearance holds only one
            // subscription.
            txtLoginEmail.Completed += HandleEmailCompleted;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            txtLoginEmail.Completed -= HandleEmailCompleted;
        }

        void HandleEmailCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                txtLoginPassword.Focus();
            }
        }

        async void HandleRegisterAccountClicked(View view, object control)
        {
            // A new state object means the AcceptedTermsOfUse value read below reflects only the
            // terms page opened here.
            App.CurrentUserState = new UserState();
            loginSettings.KeepLoggedIn = true;

            await Task.Yield();

            var vm = App.Resolve<TermsPage>();
            // Registered before the modal push so it runs when the terms page closes;
            // CreateAccountPage is pushed only if the terms were accepted.
            vm.Disappearing += async (sender, e) =>
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    AddGestureRecognizers();
                }

                if (App.CurrentUserState.AcceptedTermsOfUse)
                {
                    await Navigation.PushAsync(App.Resolve<CreateAccountPage>());
                }

                return;
            };

            await Navigation.PushModalAsync(vm);
            // Runs only after the modal push completes, so the links stop responding while the
            // terms page is shown.
            RemoveGestureRecognizers();
        }

        async void HandleForgotPasswordClicked(View view, object control)
        {
            await Navigation.PushAsync(App.Resolve<ForgotPasswordPage>());
            RemoveGestureRecognizers();
        }

        void AddGestureRecognizers()
        {
            // The Contains check stops OnAppearing and the iOS close handler from adding the same
            // recognizer twice.
            if (!lblCreateAccount.GestureRecognizers.Contains(registerAccountClicked))
            {
                lblCreateAccount.GestureRecognizers.Add(registerAccountClicked);
            }

            if (!lblForgotPassword.GestureRecognizers.Contains(forgotPasswordClicked))
            {
                lblForgotPassword.GestureRecognizers.Add(forgotPasswordClicked);
            }
        }

        void RemoveGestureRecognizers()
        {
            if (lblCreateAccount.GestureRecognizers.Contains(registerAccountClicked))
            {
                lblCreateAccount.GestureRecognizers.Remove(registerAccountClicked);
            }

            if (lblForgotPassword.GestureRecognizers.Contains(forgotPasswordClicked))
            {
                lblForgotPassword.GestureRecognizers.Remove(forgotPasswordClicked);
            }
        }

        void SetViewsForIpad()
        {
            // Margins change only on tablets; on other devices the values from the XAML stay in
            // place.
            if (DeviceHelper.IsTablet())
            {
                lblLoginPassword.Margin = new Thickness(27, 14, 0, 2);
                lblCreateAccount.Margin = new Thickness(27, 0, 0, 18);
            }
        }
    }
}
