/*
 * Runs the account-creation form: email, password and confirm-password entries are checked as the
 * user types and as focus moves, with the results shown through each entry's ValidEntry flag and
 * the warning labels below them. Event handlers are attached in OnAppearing and detached in
 * OnDisappearing, so checking runs only while the page is visible. Text-changed handlers update
 * the field being edited, while focus handlers reveal warnings for the fields the user has already
 * left. A tap on the existing-account label pops the page off the navigation stack.
 */
using System;
using GarviRex.Forms.Behaviors;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Configuration.Identifiers;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountPage : ContentPage
    {
        /// <summary>
        /// Kept in a field so the same instance can be looked up with Contains, which stops
        /// repeated appearances from adding it twice.
        /// </summary>
        private TapGestureRecognizer accountExistClicked;

        private CreateAccountViewModel viewModel;

        public CreateAccountPage(CreateAccountViewModel viewModel)
        {
            this.viewModel = viewModel;
            InitializeComponent();

            // Gives the view model this page's navigation stack so it can move between pages
            // itself.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;

            accountExistClicked = new TapGestureRecognizer(HandleAccountExistClicked);
            // The complexity message stays in this label throughout; later code only switches its
            // color between dark gray and red to flag the password.
            lblPasswordWarning.Text = ValidationMessages.PasswordComplexity;
            lblPasswordWarning.TextColor = Colors.DarkGray;
            if (DeviceHelper.IsTablet())
            {
                lblConfirmPassword.Margin = new Thickness(22, 8, 22, 0);
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // OnAppearing can run again when the page is returned to, so the recognizer is added
            // only if it is absent.
            if (!lblAccountExist.GestureRecognizers.Contains(accountExistClicked))
            {
                lblAccountExist.GestureRecognizers.Add(accountExistClicked);
            }

            lblPasswordWarning.Text = ValidationMessages.PasswordComplexity;

            // Each subscription here has a matching removal in OnDisappearing, so handlers fire
            // once per event however often the page appears.
            txtEmail.Focused += HandleEmailFocused;
            txtPassword.Focused += HandlePasswordFocused;
            txtConfirmPassword.Focused += HandleConfirmPasswordFocused;

            txtEmail.TextChanged += HandleEmailChanged;
            txtPassword.TextChanged += HandlePasswordChanged;
            txtConfirmPassword.TextChanged += HandleConfirmPasswordChanged;

            txtEmail.Completed += HandleEmailCompleted;
            txtPassword.Completed += HandlePasswordCompleted;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            txtEmail.Focused -= HandleEmailFocused;
            txtPassword.Focused -= HandlePasswordFocused;
            txtConfirmPassword.Focused -= HandleConfirmPasswordFocused;

            txtEmail.TextChanged -= HandleEmailChanged;
            txtPassword.TextChanged -= HandlePasswordChanged;
            txtConfirmPassword.TextChanged -= HandleConfirmPasswordChanged;

            txtEmail.Completed -= HandleEmailCompleted;
            txtPassword.Completed -= HandlePasswordCompleted;

        }

        /// <summary>
        /// Removes the tap recognizer only when it is attached, so calling this twice does nothing
        /// the second time.
        /// </summary>
        private void RemoveGestureRecognizers()
        {
            if (lblAccountExist.GestureRecognizers.Contains(accountExistClicked))
            {
                lblAccountExist.GestureRecognizers.Remove(accountExistClicked);
            }
        }
        private void HandleEmailCompleted(object sender, EventArgs e)
        {
            // Moves focus to the next entry on iOS only; on other platforms focus is left where it
            // is.
            if (Device.RuntimePlatform == Device.iOS)
            {
                txtPassword.Focus();
            }
        }

        private void HandlePasswordCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                txtConfirmPassword.Focus();
            }
        }

        private void HandleEmailChanged(object sender, TextChangedEventArgs e)
        {
            if (EmailValidationBehavior.ValidateBehavior(txtEmail.Text))
            {
                lblEmailWarning.Text = string.Empty;
                txtEmail.ValidEntry = true;
            }
            else
            {
                // An invalid email only clears ValidEntry here; the invalid-email text appears
                // later, when focus moves to a password entry.
                txtEmail.ValidEntry = false;
            }

            // Emptying the field clears any warning, including one shown by a focus handler.
            if (txtEmail.Text == string.Empty)
            {
                lblEmailWarning.Text = string.Empty;
            }
        }

        private void HandlePasswordChanged(object sender, TextChangedEventArgs e)
        {
            if (PasswordValidationBehavior.ValidateBehavior(txtPassword.Text))
            {
                // A valid password turns the label back to gray, but an invalid one does not turn
                // it red while typing; that happens on focus change.
                lblPasswordWarning.TextColor = Colors.DarkGray;
                txtPassword.ValidEntry = true;
            }
            else
            {
                txtPassword.ValidEntry = false;
            }

            if (txtPassword.Text == txtConfirmPassword.Text)
            {
                lblConfirmPasswordWarning.Text = string.Empty;
                // A match clears the mismatch text, but the confirm entry is marked valid only
                // when the password also passes, e.g. both "abc" with "abc" failing the check
                // leaves its ValidEntry unchanged.
                if (PasswordValidationBehavior.ValidateBehavior(txtPassword.Text))
                {
                    txtConfirmPassword.ValidEntry = true;
                }
            }
            else if (txtConfirmPassword.Text != string.Empty)
            {
                lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
                txtConfirmPassword.ValidEntry = false;
            }

            if (txtPassword.Text == string.Empty)
            {
                lblPasswordWarning.TextColor = Colors.DarkGray;
            }
        }

        private void HandleConfirmPasswordChanged(object sender, TextChangedEventArgs e)
        {
            if (txtConfirmPassword.Text == txtPassword.Text)
            {
                lblConfirmPasswordWarning.Text = string.Empty;
                if (PasswordValidationBehavior.ValidateBehavior(txtPassword.Text))
                {
                    txtConfirmPassword.ValidEntry = true;
                }
            }
            else
            {
                lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
                txtConfirmPassword.ValidEntry = false;
            }

            // With the confirm entry emptied and a non-empty password, the branch above sets
            // ValidEntry false, then this clears the mismatch text, leaving the entry invalid
            // without a message.
            if (txtConfirmPassword.Text == string.Empty)
            {
                lblConfirmPasswordWarning.Text = string.Empty;
            }
        }

        private void HandleEmailFocused(object sender, FocusEventArgs e)
        {
            // Focusing the email entry re-checks the password the user has left; returning early
            // keeps the label red.
            if (txtPassword.Text != string.Empty && !PasswordValidationBehavior.ValidateBehavior(txtPassword.Text))
            {
                lblPasswordWarning.TextColor = Colors.Red;
                return;
            }
            lblPasswordWarning.TextColor = Colors.DarkGray;
        }

        private void HandlePasswordFocused(object sender, FocusEventArgs e)
        {
            // Focusing the password entry shows the invalid-email text only for a non-empty email
            // that fails the check.
            if (txtEmail.Text != string.Empty && !EmailValidationBehavior.ValidateBehavior(txtEmail.Text))
            {
                lblEmailWarning.Text = ValidationMessages.EmailInvalid;
                return;
            }
            lblEmailWarning.Text = string.Empty;
        }

        /// <summary>
        /// Focusing the last entry re-checks all three fields, since the user may have skipped any
        /// of them.
        /// </summary>
        private void HandleConfirmPasswordFocused(object sender, FocusEventArgs e)
        {
            if (txtPassword.Text != string.Empty && !PasswordValidationBehavior.ValidateBehavior(txtPassword.Text))
            {
                lblPasswordWarning.TextColor = Colors.Red;
            }
            else
            {
                lblPasswordWarning.TextColor = Colors.DarkGray;
            }

            if (txtEmail.Text != string.Empty && !EmailValidationBehavior.ValidateBehavior(txtEmail.Text))
            {
                lblEmailWarning.Text = ValidationMessages.EmailInvalid;
            }
            else
            {
                lblEmailWarning.Text = string.Empty;
            }

            if (txtConfirmPassword.Text != string.Empty && txtConfirmPassword.Text != txtPassword.Text)
            {
                lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
            }
            else
            {
                lblConfirmPasswordWarning.Text = string.Empty;
            }
        }

        /// <summary>
        /// The tap handler is async void, so exceptions from PopAsync are not returned to any
        /// caller.
        /// </summary>
        private async void HandleAccountExistClicked(View view, object control)
        {
            await Navigation.PopAsync();
        }
    }
}
