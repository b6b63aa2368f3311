using GarviRex.Forms.Features.Account;

using System;
using System.CodeDom.Compiler;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.Account {
    public partial class ChangeEmailPage : ContentPage {
        public ChangeEmailPage (ChangeEmailPageViewModel viewModel) {
            InitializeComponent ();

            // The view model gets the page's navigation before binding so the bound command can
            // navigate.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
        }

        /// <summary>
        /// Handlers attach on every appearance and detach on every disappearance, so a page shown
        /// again never holds two subscriptions and the entry keeps no handlers after it goes off
        /// screen.
        /// </summary>
        protected override void OnAppearing () {
            base.OnAppearing ();
            txtNewEmail.Completed += HandleEmailCompleted;
            txtNewEmail.TextChanged += HandleNewEmailChanged;
        }

        protected override void OnDisappearing () {
            base.OnDisappearing ();
            txtNewEmail.Completed -= HandleEmailCompleted;
            txtNewEmail.TextChanged -= HandleNewEmailChanged;
        }

        void HandleNewEmailChanged (object sender, TextChangedEventArgs e) {
            // First we check if the new email is the same as the old
            if (txtNewEmail.Text == Configuration.App.CurrentUserState.EmailAddress) {
                lblEmailWarning.Text = "This field must differ from your current email address";
                return;
            }

            // Clears the warning once the text differs again; the check runs on every keystroke
            // against the signed-in user's stored address, compared exactly, so case differences
            // do not warn.
            lblEmailWarning.Text = string.Empty;

        }

        void HandleEmailCompleted (object sender, EventArgs e) {
            // In IOS keyboards the Return key is Next so we manimulate it to 
            // actually go to the Next field
            if (Device.RuntimePlatform == (Device.iOS)) {
                txtPassword.Focus ();
            }
        }
    }
}
