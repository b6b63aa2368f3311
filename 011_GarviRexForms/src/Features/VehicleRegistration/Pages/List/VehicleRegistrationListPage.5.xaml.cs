/*
 * Builds, in code, the template that renders one vehicle registration entry: a vertical stack of
 * three labels, two alert views and a renew button, all bound to the item the template is applied
 * to. Display values come through the item's Model path, while the renew and details commands bind
 * straight to the list item view model, so the item must expose both.
 */
using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.Shared.DrawerPage;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationListPage : BasePage
    {
        private static DataTemplate CreateRegistrationItemTemplate()
        {
            // The factory runs once for each rendered item, so every item gets its own controls
            // and bindings and nothing is shared between items.
            return new DataTemplate(() =>
            {
                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, "Model.FullDescription");

                var vinLabel = new Label();
                vinLabel.SetBinding(Label.TextProperty, "Model.VIN");

                var plateLabel = new Label();
                plateLabel.SetBinding(Label.TextProperty, "Model.LicensePlateAndState");

                var statusAlert = new AlertView();
                statusAlert.SetBinding(AlertView.TypeProperty, "Model.StatusType");
                statusAlert.SetBinding(AlertView.TitleProperty, "Model.StatusTitle");
                statusAlert.SetBinding(AlertView.MessageProperty, "Model.StatusMessage");

                var renewalStatusAlert = new AlertView();
                renewalStatusAlert.SetBinding(AlertView.TypeProperty, "Model.RenewalStatusType");
                renewalStatusAlert.SetBinding(AlertView.TitleProperty, "Model.RenewalStatusTitle");
                renewalStatusAlert.SetBinding(AlertView.MessageProperty, "Model.RenewalStatusMessage");
                // Only the renewal alert takes its visibility from the model; the status alert
                // above has no visibility binding.
                renewalStatusAlert.SetBinding(VisualElement.IsVisibleProperty, "Model.IsRenewalStatusVisible");

                var renewButton = new Button();
                renewButton.SetBinding(Button.CommandProperty, nameof(VehicleRegistrationListItemViewModel.RenewCommand));
                // The command comes from the item view model, but the enabled flag comes from its
                // model, so the two can be changed independently.
                renewButton.SetBinding(VisualElement.IsEnabledProperty, "Model.IsRenewalActionEnabled");

                var detailsTap = new TapGestureRecognizer();
                detailsTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(VehicleRegistrationListItemViewModel.DetailsCommand));

                var layout = new StackLayout
                {
                    Children =
                    {
                        descriptionLabel,
                        vinLabel,
                        plateLabel,
                        statusAlert,
                        renewalStatusAlert,
                        renewButton
                    }
                };
                // Tapping anywhere on the stack runs the details command, while the button keeps
                // its own renew command.
                layout.GestureRecognizers.Add(detailsTap);

                return layout;
            });
        }
    }
}
