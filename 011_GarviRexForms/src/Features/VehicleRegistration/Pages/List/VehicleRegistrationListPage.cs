/*
 * Builds the row template for the vehicle registration list on this page. Each row shows the
 * vehicle's description, VIN and plate, a status alert and an optional renewal alert. Tapping the
 * status alert runs a command taken from the row's item. Every binding path is relative to that
 * item, so the item must expose a Model property.
 */
using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Features.Shared;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    public partial class VehicleRegistrationListPage : BasePage
    {
        private DataTemplate CreateVehicleRegistrationTemplate()
        {
            // The factory lambda runs each time the template is realized, so every row gets its
            // own fresh set of controls bound to its own item.
            return new DataTemplate(() =>
            {
                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, "Model.FullDescription");

                var vinLabel = new Label();
                vinLabel.SetBinding(Label.TextProperty, "Model.VIN");

                var licensePlateLabel = new Label();
                licensePlateLabel.SetBinding(Label.TextProperty, "Model.LicensePlateAndState");

                var statusFrame = new AlertFrame();
                statusFrame.SetBinding(AlertFrame.TypeProperty, "Model.StatusType");

                var statusTitleLabel = new Label();
                statusTitleLabel.SetBinding(Label.TextProperty, "Model.StatusTitle");

                var statusMessageLabel = new Label();
                statusMessageLabel.SetBinding(Label.TextProperty, "Model.StatusMessage");

                statusFrame.Content = new StackLayout
                {
                    Children = { statusTitleLabel, statusMessageLabel }
                };

                var renewalStatusFrame = new AlertFrame();
                renewalStatusFrame.SetBinding(AlertFrame.TypeProperty, "Model.RenewalStatusType");

                var renewalStatusTitleLabel = new Label();
                renewalStatusTitleLabel.SetBinding(Label.TextProperty, "Model.RenewalStatusTitle");

                var renewalStatusMessageLabel = new Label();
                renewalStatusMessageLabel.SetBinding(Label.TextProperty, "Model.RenewalStatusMessage");

                renewalStatusFrame.Content = new StackLayout
                {
                    Children = { renewalStatusTitleLabel, renewalStatusMessageLabel }
                };

                var renewalInfoLayout = new StackLayout
                {
                    Children = { renewalStatusFrame }
                };
                // The renewal alert is wrapped in this layout so that one binding can hide or show
                // it. The frame's type binding stays active either way.
                renewalInfoLayout.SetBinding(IsVisibleProperty, "Model.IsRenewalStatusVisible");

                var showReasonTap = new TapGestureRecognizer();
                // The "." path passes the whole row item, not just its Model, as the command
                // parameter. The command itself is resolved on the item, not on Model.
                showReasonTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                showReasonTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowReasonCommand");
                statusFrame.GestureRecognizers.Add(showReasonTap);

                return new StackLayout
                {
                    Children =
                    {
                        descriptionLabel,
                        vinLabel,
                        licensePlateLabel,
                        statusFrame,
                        renewalInfoLayout
                    }
                };
            });
        }
    }
}
