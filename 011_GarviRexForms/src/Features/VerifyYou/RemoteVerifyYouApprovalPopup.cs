/*
 * Shows a remote verification request as a popup, optionally with its code and a countdown to
 * expiry. When a non-empty code is passed, the constructor adds the code label, the expiry label
 * and a progress bar. If an expiration is also given, it records the full remaining time and
 * starts a 150 ms timer. On each tick, SetExpirationText updates the remaining-time text and the
 * bar; once time runs out, it marks the request expired, removes the action buttons and the bar,
 * and stops the timer.
 */
using System;
using Xamarin.Forms;
using GarviRex.Forms.Helpers;
using System.Threading.Tasks;
using GarviRex.Forms.Controls.Labels;
using Xamarin.CommunityToolkit.UI.Views;
using GarviRex.Forms.Controls.Popups;
using GarviRex.Forms.Resource.Helpers;
using Colors = GarviRex.Forms.Resource.Helpers.Colors;

namespace GarviRex.Forms.Features.VerifyYou
{
    public class RemoteVerifyYouApprovalPopup : RemoteVerifyYouBasePopup
    {
        private readonly Label messageLabel;
        private readonly Label codeLabel;
        private readonly Label expirationLabel;
        private readonly ProgressBar progress;
        /// <summary>
        /// Seconds left at construction; it serves as the denominator that scales the progress bar
        /// from 1 toward 0.
        /// </summary>
        private double totalSeconds;

        public RemoteVerifyYouApprovalPopup(
            string identifier,
            string header,
            string actionButtonText,
            Func<RemoteVerifyYouBasePopup, Task> actionButtonWork,
            string rejectButtonText,
            Func<RemoteVerifyYouBasePopup, Task> rejectButtonWork,
            string authenticationCode = null,
            DateTimeOffset? expirationTimestamp = null)
            : base(identifier, header, actionButtonText, actionButtonWork, rejectButtonText, rejectButtonWork)
        {
            this.messageLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 20, 0, 0),
            };
            // Only the message label is added unconditionally; the code, expiry and progress views
            // below are added only when a code is supplied.
            AddView(this.messageLabel);

            this.codeLabel = new LargeHeaderLabel
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 30,
                Margin = new Thickness(0, 0, 0, 10),
            };

            this.expirationLabel = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 15,
                TextColor = Colors.DarkGray,
                Margin = new Thickness(5),
            };

            this.progress = new ProgressBar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Progress = 1,
                ProgressColor = Colors.LightBlue,
            };

            // The EnteredCode setter writes into codeLabel, so the label has to exist before this
            // assignment.
            EnteredCode = authenticationCode;
            Expiration = expirationTimestamp;

            if (string.IsNullOrEmpty(EnteredCode) is false)
            {
                AddView(codeLabel);
                AddView(expirationLabel);
                AddView(progress);
                // Without an expiration, the code is shown but no timer starts and the expiry
                // label keeps no text.
                if (Expiration is not null)
                {
                    this.totalSeconds = (Expiration.Value - DateTime.UtcNow).TotalSeconds;
                    // The timer repeats for as long as SetExpirationText returns true.
                    Device.StartTimer(TimeSpan.FromMilliseconds(150), SetExpirationText);
                }
            }
        }

        public DateTimeOffset? Expiration { get; set; }

        public override string EnteredCode
        {
            // A label with no text is reported as an empty string rather than null.
            get { return codeLabel.Text ?? string.Empty; }
            set { codeLabel.Text = value; }
        }

        private bool SetExpirationText()
        {
            if (Expiration is null)
            {
                // Returning false stops the timer.
                return false;
            }
            var difference = Expiration.Value - DateTime.UtcNow;
            if (difference.TotalSeconds < 0)
            {
                expirationLabel.Text = "EXPIRED";
                expirationLabel.TextColor = Colors.Red;
                // Once the request expires, the approve and reject buttons are removed, so no
                // response can be sent from the popup.
                RemoveButtons();
                RemoveView(this.progress);
                return false;
            }
            else
            {
                // Progress is the fraction of the original time left. For example, 150 of 300
                // seconds gives 0.5. This update is posted to the main thread.
                Device.BeginInvokeOnMainThread(() => { this.progress.Progress = difference.TotalSeconds / this.totalSeconds; });
                // For example, 125.7 seconds gives 2 whole minutes and 125.7 % 60 = 5.7 seconds
                // truncated to 5, shown as "2m 5s"; 42.3 seconds shows as "42s".
                if (difference.TotalSeconds > 60)
                {
                    expirationLabel.Text = $"Time Remaining: {Math.Truncate(difference.TotalMinutes)}m {Math.Truncate(difference.TotalSeconds % 60)}s";
                }
                else
                {
                    expirationLabel.Text = $"Time Remaining: {Math.Truncate(difference.TotalSeconds % 60)}s";
                }
                return true;
            }
        }
    }
}
