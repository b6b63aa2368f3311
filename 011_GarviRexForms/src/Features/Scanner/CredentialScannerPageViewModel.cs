/*
 * Abstract base view model for credential scanner pages, where subclasses supply the bottom button
 * text and the primary action command runs an overridable async handler.
 */
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;

namespace GarviRex.Forms.Features.Scanner
{
    public abstract class CredentialScannerPageViewModel : ScannerPageViewModel
    {
        public abstract string BottomButtonText { get; }
        public IAsyncCommand PrimaryActionCommand { get; }

        public CredentialScannerPageViewModel()
        {
            PrimaryActionCommand = new AsyncCommand(ExecutePrimaryActionCommand);
        }

        /// <summary>
        /// By default the action pops the current page off the navigation stack, and subclasses
        /// override it to do something else.
        /// </summary>
        protected virtual async Task ExecutePrimaryActionCommand()
        {
            await Navigation.PopAsync();
        }
    }
}
