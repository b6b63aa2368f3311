/*
 * Live password-rule and password-match feedback for a change-password form. The constructor binds
 * the view model and shows the complexity hint in dark gray. Entry events are attached while the
 * page is visible and detached when it disappears. Three handlers share the two warning labels and
 * the ValidEntry flags of the new and confirm entries. The complexity hint turns red only when the
 * confirm field gains focus with a non-empty new password that fails validation; typing a valid
 * password or clearing the field turns it gray again.
 */
namespace GarviRex.Forms.Features.Account
{
    using GarviRex.Forms.Behaviors;
    using GarviRex.Forms.Controls.Labels;
    using GarviRex.Forms.Controls.Views;
    using GarviRex.Forms.Helpers;
    using GarviRex.Forms.Resource.Helpers;
    using System;
    using Xamarin.Forms;
    using Colors = GarviRex.Forms.Resource.Helpers.Colors;

    public partial class ChangePasswordPage
    {
        public ChangePasswordPage(ChangePasswordPageViewModel viewModel)
        {
            this.InitializeComponent();

            // The view model receives this page's Navigation before it becomes the binding
            // context.
            viewModel.Navigation = this.Navigation;
            this.BindingContext = viewModel;

            this.lblNewPasswordWarning.Text = ValidationMessages.PasswordComplexity;
            this.lblNewPasswordWarning.TextColor = Colors.DarkGray;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // These handlers are attached here and detached in OnDisappearing in matching pairs,
            // so showing the page again does not attach them twice.
            this.txtConfirmPassword.Focused += this.HandleConfirmPasswordFocused;
            this.txtNewPassword.TextChanged += this.HandlePasswordChanged;
            this.txtConfirmPassword.TextChanged += this.HandleConfirmPasswordChanged;
            this.txtOldPassword.Completed += this.HandleOldPasswordCompleted;
            this.txtNewPassword.Completed += this.HandlePasswordCompleted;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            this.txtConfirmPassword.Focused -= this.HandleConfirmPasswordFocused;
            this.txtNewPassword.TextChanged -= this.HandlePasswordChanged;
            this.txtConfirmPassword.TextChanged -= this.HandleConfirmPasswordChanged;
            this.txtOldPassword.Completed -= this.HandleOldPasswordCompleted;
            this.txtNewPassword.Completed -= this.HandlePasswordCompleted;
        }

        private void HandleOldPasswordCompleted(object sender, EventArgs e)
        {
            // Only on iOS does finishing the old password move focus to the new password; on other
            // platforms this handler does nothing.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.txtNewPassword.Focus();
            }
        }

        private void HandlePasswordCompleted(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.txtConfirmPassword.Focus();
            }
        }

        private void HandleConfirmPasswordFocused(object sender, FocusEventArgs e)
        {
            // An empty new password is never flagged, so the hint stays gray until the user has
            // typed something invalid.
            if (this.txtNewPassword.Text != string.Empty && !PasswordValidationBehavior.ValidateBehavior(this.txtNewPassword.Text))
            {
                this.lblNewPasswordWarning.TextColor = Colors.Red;
            }
            else
            {
                this.lblNewPasswordWarning.TextColor = Colors.DarkGray;
            }

            // The mismatch message needs text in the confirm field, so focusing an empty confirm
            // field clears any earlier warning.
            if (this.txtConfirmPassword.Text != string.Empty && this.txtConfirmPassword.Text != this.txtNewPassword.Text)
            {
                this.lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
            }
            else
            {
                this.lblConfirmPasswordWarning.Text = string.Empty;
            }
        }

        private void HandlePasswordChanged(object sender, TextChangedEventArgs e)
        {
            if (PasswordValidationBehavior.ValidateBehavior(this.txtNewPassword.Text))
            {
                this.lblNewPasswordWarning.TextColor = Colors.DarkGray;
                this.txtNewPassword.ValidEntry = true;
            }
            else
            {
                this.txtNewPassword.ValidEntry = false;
            }

            // The confirm entry becomes valid only when the two fields match and the password
            // passes validation. A match that fails validation leaves its flag unchanged. A
            // mismatch with an empty confirm field leaves both the flag and the label as they
            // were.
            if (this.txtNewPassword.Text == this.txtConfirmPassword.Text)
            {
                this.lblConfirmPasswordWarning.Text = string.Empty;

                if (PasswordValidationBehavior.ValidateBehavior(this.txtNewPassword.Text))
                {
                    this.txtConfirmPassword.ValidEntry = true;
                }
            }
            else if (this.txtConfirmPassword.Text != string.Empty)
            {
                this.lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
                this.txtConfirmPassword.ValidEntry = false;
            }

            // Clearing the new password resets the hint to gray, even though the entry stays
            // marked invalid.
            if (this.txtNewPassword.Text == string.Empty)
            {
                this.lblNewPasswordWarning.TextColor = Colors.DarkGray;
            }
        }

        private void HandleConfirmPasswordChanged(object sender, TextChangedEventArgs e)
        {
            if (this.txtConfirmPassword.Text == this.txtNewPassword.Text)
            {
                this.lblConfirmPasswordWarning.Text = string.Empty;

                if (PasswordValidationBehavior.ValidateBehavior(this.txtNewPassword.Text))
                {
                    this.txtConfirmPassword.ValidEntry = true;
                }
            }
            else
            {
                // Any mismatch sets the warning and invalidates the entry. For example, new "abc1"
                // and confirm "" land here, and the check below then clears the message while the
                // entry stays invalid.
                this.lblConfirmPasswordWarning.Text = ValidationMessages.PasswordMatching;
                this.txtConfirmPassword.ValidEntry = false;
            }

            if (this.txtConfirmPassword.Text == string.Empty)
            {
                this.lblConfirmPasswordWarning.Text = string.Empty;
            }
        }
    }
}
