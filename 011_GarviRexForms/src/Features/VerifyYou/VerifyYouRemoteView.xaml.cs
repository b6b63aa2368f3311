/*
 * Lets the user confirm a remote verification request in one of two ways: by typing a numeric
 * code, or through a link token passed to Initialize. Both paths call the API service and check
 * the response the same way. A clean response opens a modal approval popup backed by a
 * RemoteVerifyApprovalViewModel. When that popup disappears, the view reads the view model's flags
 * and switches to the success or failure layout. ShowSuccess, ShowError and RetryClicked each
 * leave exactly one of the three layouts (entry, failure, success) visible.
 */
using GarviRex.Common.Unified.Features.VerifyYouRemote;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Helpers;
using GarviRex.Forms.Network;
using GarviRex.Forms.Resource.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.VerifyYou
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyYouRemoteView : ContentView, ILifecycleEvents
    {
        /// <summary>
        /// Backs VerifyYouLabelVisible; it is one-way, so XAML can read it but bindings do not push
        /// changes back.
        /// </summary>
        public static readonly BindableProperty VerifyYouLabelVisibleProperty =
            BindableProperty.Create(
                nameof(VerifyYouLabelVisible),
                typeof(bool),
                typeof(VerifyYouRemoteView),
                null,
                BindingMode.OneWay);

        private readonly ApiService apiService;

        public VerifyYouRemoteView()
        {
            this.InitializeComponent();
            // The view is its own binding context, so XAML bindings resolve against properties
            // such as VerifyYouLabelVisible.
            this.BindingContext = this;
            // The same service instance is handed to each approval view model, so popup calls go
            // through it too.
            this.apiService = App.Resolve<ApiService>();
        }

        public bool VerifyYouLabelVisible
        {
            get => (bool)this.GetValue(VerifyYouLabelVisibleProperty);
            set => this.SetValue(VerifyYouLabelVisibleProperty, value);
        }

        /// <summary>
        /// Required by ILifecycleEvents; both hooks finish at once without doing anything.
        /// </summary>
        public async Task OnAppearing()
        {
            return;
        }

        public async Task OnDisappearing()
        {
            return;
        }

        /// <summary>
        /// Acts only when parameters contain a "token" key; a null dictionary or a missing key
        /// leaves the entry layout untouched. A null response shows a generic error. A response
        /// with an error message or HasErrors shows that message, falling back to the first listed
        /// error. Anything else opens the approval popup with no code and the link token.
        /// </summary>
        public async Task Initialize(Dictionary<string, string> parameters = null)
        {
            if (parameters is not null)
            {
                if (parameters.TryGetValue("token", out string linkToken))
                {
                    var response = await this.apiService.Execute(c => c.ValidateRemoteVerifyYouLink(linkToken), true, false, "Oops");

                    if (response is null)
                    {
                        this.ShowError("Error", "There was an error submitting your response, please try again.");
                    }
                    else if (!string.IsNullOrEmpty(response.Result?.ErrorMessage) || response.HasErrors)
                    {
                        this.ShowError("Error", response.Result?.ErrorMessage ?? response.Errors.First().ErrorMessage);
                    }
                    else
                    {
                        await this.DisplayApprovalPopup(response.Result, null, linkToken);
                    }
                }
            }

            return;
        }

        private async void DisplayInfoPopup(object sender, EventArgs e)
        {
            var rvPopup = new WhatIsRemoteVerifyPage();
            await this.Navigation.PushModalAsync(rvPopup, false);
        }

        /// <summary>
        /// Clear appears for any text, and submit only from four characters: "123" shows clear
        /// only, "1234" shows both. The frame border turns blue while text is present, and numLabel
        /// mirrors the entry text.
        /// </summary>
        private void NumEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.clearBtn.IsVisible = e.NewTextValue.Length > 0;
            this.submitBtn.IsVisible = e.NewTextValue.Length >= 4;
            this.numFrame.BorderColor = e.NewTextValue.Length > 0 ? Colors.Redesign.Blue : Colors.Redesign.GrayBorder;
            this.numLabel.Text = e.NewTextValue;
        }

        /// <summary>
        /// The code path passes code and the link path passes token, so the view model receives
        /// whichever one started the request.
        /// </summary>
        private async Task DisplayApprovalPopup(VerifyYouRemoteContract contract, string code = null, string token = null)
        {
            var vm = new RemoteVerifyApprovalViewModel(this.apiService)
            {
                ReasonText = contract.ReasonText,
                Expiration = contract.ExpirationTimestamp,
                DataScopes = contract.DataScopes,
                Code = code,
                LinkToken = token
            };
            var rvPopup = new RemoteVerifyApprovalPopup(vm);
            // Subscribed before the push so the result is read whenever the popup closes. Closing
            // without approving or rejecting falls to the error branch, using the fallback text if
            // the view model has no message.
            rvPopup.Disappearing += (sender, args) =>
            {
                if (vm.SuccessfullyApproved)
                {
                    this.ShowSuccess("Remote Verification Successful", vm.StatusMessage);
                }
                else if (vm.SuccessfullyRejected)
                {
                    this.ShowSuccess("Remote Verification Rejected", vm.StatusMessage);
                }
                else
                {
                    this.ShowError("Error", vm.ErrorMessage ?? "An unknown error has occurred, please try again later.");
                }

                return;
            };
            await this.Navigation.PushModalAsync(rvPopup, false);
        }

        /// <summary>
        /// Hides both buttons and the other two layouts, so only the success panel remains visible.
        /// </summary>
        private void ShowSuccess(string title, string message)
        {
            this.successTitle.Text = title;
            this.successText.Text = message;

            this.clearBtn.IsVisible = false;
            this.submitBtn.IsVisible = false;
            this.remoteVerifyLayout.IsVisible = false;
            this.failureLayout.IsVisible = false;
            this.successfulLayout.IsVisible = true;
        }

        /// <summary>
        /// Mirrors ShowSuccess but reveals the failure panel; RetryClicked is the way back to
        /// entry.
        /// </summary>
        private void ShowError(string title, string message)
        {
            this.errorTitle.Text = title;
            this.errorText.Text = message;

            this.clearBtn.IsVisible = false;
            this.submitBtn.IsVisible = false;
            this.successfulLayout.IsVisible = false;
            this.remoteVerifyLayout.IsVisible = false;
            this.failureLayout.IsVisible = true;
        }

        private async void SubmitClicked(object sender, EventArgs e)
        {
            // The length check comes before any parsing, so short input gets a dialog and keeps
            // the current layout.
            if (this.numEntry.Text.Length < 4)
            {
                await DialogService.ShowError("Code must be at least 4 digits long.", "Oops", "Close", null, false);
                return;
            }
            else
            {
                var code = this.numEntry.Text;
                // The code must parse as an int and pass the Damm check-digit test before the
                // server is contacted. A digit string beyond int range, such as eleven digits,
                // fails parsing and goes to the "Invalid Entry" error.
                if (int.TryParse(code, out var _) && DammAlgorithm.Validate(code))
                {
                    var response = await this.apiService.Execute(c => c.ValidateRemoteVerifyYouCode(code), true, false, "Oops");

                    if (response is null)
                    {
                        this.ShowError("Error", "There was an error submitting your response, please try again.");
                    }
                    else if (!string.IsNullOrEmpty(response.Result?.ErrorMessage) || response.HasErrors)
                    {
                        this.ShowError("Error", response.Result?.ErrorMessage ?? response.Errors.First().ErrorMessage);
                    }
                    else
                    {
                        await this.DisplayApprovalPopup(response.Result, code);
                    }
                }
                else
                {
                    this.ShowError("Invalid Entry", "The code you entered does not appear to be generated by our VerifyYou™ system. Please check the code and try again.");
                }
            }
        }

        /// <summary>
        /// Returns from either result panel to the entry layout and empties the entry for a new
        /// attempt.
        /// </summary>
        private void RetryClicked(object sender, EventArgs e)
        {
            this.clearBtn.IsVisible = false;
            this.submitBtn.IsVisible = false;
            this.successfulLayout.IsVisible = false;
            this.failureLayout.IsVisible = false;
            this.remoteVerifyLayout.IsVisible = true;
            this.ClearAndRefocus();
        }

        private void ClearClicked(object sender, EventArgs e)
        {
            this.ClearAndRefocus();
        }

        /// <summary>
        /// Hides both buttons directly as well as clearing the text, then focuses the entry so
        /// typing can resume.
        /// </summary>
        private void ClearAndRefocus()
        {
            this.clearBtn.IsVisible = false;
            this.submitBtn.IsVisible = false;
            this.numEntry.Text = string.Empty;
            this.numEntry.Focus();
        }

        /// <summary>
        /// Tapping the frame forwards focus to numEntry, whose text numLabel displays.
        /// </summary>
        private void FrameTapped(object sender, EventArgs e)
        {
            this.numEntry.Focus();
        }
    }
}
