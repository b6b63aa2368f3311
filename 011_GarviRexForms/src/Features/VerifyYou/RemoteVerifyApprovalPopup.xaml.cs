/*
 * Shows an approval page bound to the given view model. When the view model has a code and an
 * expiration, it reveals the code, a progress bar and a countdown label. A 150 ms timer then
 * updates them until the expiration passes, when it marks the page expired and calls
 * DisplayDismiss.
 */
using System;
using GarviRex.Forms.Resource.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VerifyYou
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoteVerifyApprovalPopup : ContentPage
    {
        private RemoteVerifyApprovalViewModel vm;
        /// <summary>
        /// Seconds from construction to expiration, captured once so progress falls from 1 toward
        /// 0; with 120 total and 30 left, progress is 0.25.
        /// </summary>
        private double totalSeconds;
        
        public RemoteVerifyApprovalPopup(RemoteVerifyApprovalViewModel viewModel)
        {
            vm = viewModel;
            // Hands the page's Navigation to the view model so it can navigate from this page.
            viewModel.Navigation = Navigation;
            BindingContext = viewModel;
            InitializeComponent();
            if (!String.IsNullOrEmpty(vm.Code))
            {
                codeLabel.IsVisible = true;
                if (vm.Expiration.HasValue)
                {
                    progress.IsVisible = true;
                    expirationLabel.IsVisible = true;
                    if (vm.Expiration.HasValue)
                    {
                        totalSeconds = (vm.Expiration.Value - DateTime.UtcNow).TotalSeconds;
                        Device.StartTimer(TimeSpan.FromMilliseconds(150), SetExpirationText);
                    }
                }
            }
        }

        
        /// <summary>
        /// Timer callback: returning true keeps the 150 ms timer running, and false stops it.
        /// </summary>
        private bool SetExpirationText()
        {
            if (vm.Expiration == null) return false;
            var timeLeft = vm.Expiration.Value - DateTime.UtcNow;
            if (timeLeft.TotalSeconds < 0)
            {
                expirationLabel.Text = "EXPIRED";
                expirationLabel.TextColor = Colors.Red;
                vm.DisplayDismiss();
                progress.IsVisible = false;
                return false;
            }
            Device.BeginInvokeOnMainThread(() =>
            {
                progress.Progress = timeLeft.TotalSeconds / totalSeconds;
            });
            
            if (timeLeft.TotalSeconds > 60)
            {
                // With 125 seconds left this shows "Time Remaining: 2m 5s".
                expirationLabel.Text = "Time Remaining: " + Math.Truncate(timeLeft.TotalMinutes) + "m " + Math.Truncate(timeLeft.TotalSeconds % 60) + "s";
                
            }
            else
            {
                expirationLabel.Text = "Time Remaining: " + Math.Truncate(timeLeft.TotalSeconds % 60) + "s";
            }

            return true;
        }
    }
}
