/*
 * Builds the view tree for one vehicle registration entry in the list, entirely in code. A padded
 * outer grid holds a rounded card. The card's four-row content grid stacks a header with a car
 * icon and description, the VIN and plate labels, two status alerts, and an action bar with two
 * buttons. Text and state come from bindings against the view's binding context. That context must
 * expose a Model with the bound paths, plus DetailsCommand and RenewCommand. Colors and styles are
 * looked up as dynamic resources, and each call returns a new, unshared tree.
 */
using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using GarviRex.Common.Unified;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    public partial class VehicleRegistrationListPage : BasePage
    {
        #region Constructor(s)
        #endregion

        #region Methods

        /// <summary>
        /// Command paths resolve on the binding context itself, not under Model. So the object set
        /// as context must carry both commands alongside its Model property.
        /// </summary>
        private static View CreateVehicleRegistrationItem()
        {
            // The outer grid only supplies spacing around the card: 6 on the left and right, 10 on
            // the top and bottom.
            var root = new Grid
            {
                Padding = new Thickness(6, 10)
            };

            // Clipping together with the corner radius keeps the inner content's square corners
            // from showing past the card's rounded edge.
            var card = new Frame
            {
                CornerRadius = 10f,
                IsClippedToBounds = true
            };
            // Shadow radius, shadow color and card color are dynamic resources, so replacing those
            // resource entries restyles cards already on screen.
            card.SetDynamicResource(ShadowEffect.RadiusProperty, "Card.Radius");
            card.SetDynamicResource(ShadowEffect.ColorProperty, "Card.ShadowColor");
            card.SetDynamicResource(VisualElement.BackgroundColorProperty, "Colors.Redesign.GrayLight");

            // Only the alerts row is Auto-sized; the header (24), details (36) and actions (60)
            // rows are fixed. The card's height therefore varies only with how many alerts are
            // visible.
            var content = new Grid
            {
                Padding = new Thickness(0, 8, 0, 0),
                RowDefinitions =
                {
                    new RowDefinition { Height = 24 },
                    new RowDefinition { Height = 36 },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = 60 }
                }
            };
            content.SetDynamicResource(VisualElement.BackgroundColorProperty, "Colors.DesignSystem.White");

            // Header: icon and vehicle description
            var header = new Grid
            {
                Margin = new Thickness(16, 0),
                ColumnSpacing = 8,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(header, 0);

            var icon = new Label();
            Grid.SetColumn(icon, 0);
            icon.SetDynamicResource(VisualElement.StyleProperty, "Icon.Car");
            icon.SetDynamicResource(Label.TextColorProperty, "Colors.DesignSystem.CelticBlue");
            header.Children.Add(icon);

            var description = new Label();
            Grid.SetColumn(description, 1);
            description.SetBinding(Label.TextProperty, new Binding("Model.FullDescription"));
            description.SetDynamicResource(VisualElement.StyleProperty, "Label.H1");
            header.Children.Add(description);

            content.Children.Add(header);

            // VIN and license plate
            var details = new StackLayout
            {
                Margin = new Thickness(16, 0)
            };
            Grid.SetRow(details, 1);

            var vin = new Label();
            // The string format prefixes the bound value, so a VIN of "ABC123" is shown as "VIN
            // ABC123".
            vin.SetBinding(Label.TextProperty, new Binding("Model.VIN", stringFormat: "VIN {0}"));
            vin.SetDynamicResource(VisualElement.StyleProperty, "Label.P1.SemiBold");
            details.Children.Add(vin);

            // This FontSize is a local value, which takes precedence over any FontSize the
            // Label.P1 style applied below sets.
            var plate = new Label
            {
                FontSize = 14
            };
            plate.SetBinding(Label.TextProperty, new Binding("Model.LicensePlateAndState"));
            plate.SetDynamicResource(VisualElement.StyleProperty, "Label.P1");
            details.Children.Add(plate);

            content.Children.Add(details);

            // Status alerts
            var alerts = new StackLayout
            {
                Padding = new Thickness(0, 8),
                Spacing = 8
            };
            Grid.SetRow(alerts, 2);

            // The status alert has no visibility binding and is always laid out. The renewal alert
            // below is shown only when Model.IsRenewalStatusVisible is true, and hiding it shrinks
            // the Auto row.
            var statusAlert = new AlertView();
            statusAlert.SetBinding(AlertView.TypeProperty, new Binding("Model.StatusType"));
            statusAlert.SetBinding(AlertView.TitleProperty, new Binding("Model.StatusTitle"));
            statusAlert.SetBinding(AlertView.MessageProperty, new Binding("Model.StatusMessage"));
            alerts.Children.Add(statusAlert);

            var renewalAlert = new AlertView();
            renewalAlert.SetBinding(AlertView.TypeProperty, new Binding("Model.RenewalStatusType"));
            renewalAlert.SetBinding(AlertView.TitleProperty, new Binding("Model.RenewalStatusTitle"));
            renewalAlert.SetBinding(AlertView.MessageProperty, new Binding("Model.RenewalStatusMessage"));
            renewalAlert.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsRenewalStatusVisible"));
            alerts.Children.Add(renewalAlert);

            content.Children.Add(alerts);

            // Actions
            var actions = new Grid
            {
                Padding = new Thickness(8),
                ColumnSpacing = 8,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(actions, 3);
            actions.SetDynamicResource(VisualElement.BackgroundColorProperty, "Colors.Redesign.GrayLight");

            var detailsButton = new Button
            {
                Text = "View Details",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(detailsButton, 0);
            // Binding to "." passes the whole binding context, not its Model, as the command
            // parameter. The same holds for the renew button.
            detailsButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            detailsButton.SetBinding(Button.CommandProperty, new Binding("DetailsCommand"));
            detailsButton.SetDynamicResource(VisualElement.StyleProperty, "Button.New.Primary");
            // These two triggers size the details button to the renew button's visibility, which
            // depends on the same flag. When IsRenewalActionEnabled is true, details spans one
            // column and renew fills column 1. When it is false, details spans both columns while
            // renew is hidden. If the flag matches neither value, the default span of 1 applies.
            detailsButton.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("Model.IsRenewalActionEnabled"),
                Value = "True",
                Setters = { new Setter { Property = Grid.ColumnSpanProperty, Value = 1 } }
            });
            detailsButton.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("Model.IsRenewalActionEnabled"),
                Value = "False",
                Setters = { new Setter { Property = Grid.ColumnSpanProperty, Value = 2 } }
            });
            actions.Children.Add(detailsButton);

            var renewButton = new Button
            {
                Text = "Renew Now",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(renewButton, 1);
            renewButton.SetBinding(Button.CommandParameterProperty, new Binding("."));
            renewButton.SetBinding(Button.CommandProperty, new Binding("RenewCommand"));
            // This visibility binding must stay in step with the span triggers above; otherwise
            // the two buttons overlap or leave an empty half of the bar.
            renewButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.IsRenewalActionEnabled"));
            renewButton.SetDynamicResource(VisualElement.StyleProperty, "Button.New.Secondary");
            actions.Children.Add(renewButton);

            content.Children.Add(actions);

            // The content grid is the card's only child and the card is the root's only child, so
            // the returned root holds the whole item.
            card.Content = content;
            root.Children.Add(card);

            return root;
        }

        #endregion
    }
}
