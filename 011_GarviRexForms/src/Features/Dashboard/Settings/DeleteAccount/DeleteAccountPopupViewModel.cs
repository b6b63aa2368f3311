/*
 * Backs a popup whose confirm action is enabled only when the typed text equals DELETE in any
 * letter case. Confirming sets Confirmed and closes the popup, while cancelling just closes it.
 */
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.Dashboard.Settings.DeleteAccount
{
    public class DeleteAccountPopupViewModel : BaseViewModel
    {
        string input = string.Empty;
        bool confirmed;

        public DeleteAccountPopupViewModel()
        {
            CancelCommand = new Command(HandleCancel);
            ConfirmCommand = new Command(HandleConfirm, CanExecuteConfirm);
        }

        private async void HandleCancel(object obj)
        {
            await PopupNavigation.Instance.PopAsync();
        }
        private async void HandleConfirm(object obj)
        {
            // The check is repeated here because a command's Execute can be called without first
            // consulting CanExecute.
            if (!Validate())
                return;

            // Confirmed is set before the pop, so it is already true when the popup closes.
            Confirmed = true;
            await PopupNavigation.Instance.PopAsync();
        }

        private bool CanExecuteConfirm(object obj)
        {
            return Validate();
        }

        private bool Validate()
        {
            // For example, "delete" or "Delete" passes, but "deleted" does not.
            return Input.ToUpper() == "DELETE";
        }

        public Command CancelCommand { get; set; }

        public Command ConfirmCommand { get; set; }

        public bool Confirmed
        {
            get => confirmed;
            set { confirmed = value; OnPropertyChanged(); }
        }
        public string Input
        {
            get => input;
            set
            {
                input = value;
                // This makes bound controls re-query CanExecuteConfirm after every edit, so the
                // confirm button enables as soon as the text matches.
                ConfirmCommand.ChangeCanExecute();
                OnPropertyChanged();
            }
        }
    }
}
