/*
 * Builds, in code, the view for one row of the vehicle registration list: an outer padded grid
 * holds a rounded card, and the card's inner grid stacks a header, identity details, status alerts
 * and a footer button. Every text, alert and visibility value is a binding path relative to the
 * row's binding context. The context must therefore expose a Model object and a RecoverCommand.
 * Styles and colors come from FindResource, which looks in the page's resources before the
 * application's.
 */
using System.Collections.Generic;
using GarviRex.Forms.Controls.Redesign.Views;
using GarviRex.Forms.Features.Shared;
using GarviRex.Forms.Features.VehicleRegistration.ViewModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.VehicleRegistration.Pages.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleRegistrationListPage : BasePage
    {
        /// <summary>
        /// The returned view gets no binding context here, so its bindings resolve only against
        /// whatever context it later receives.
        /// </summary>
        private View LoadVehicleRegistrationItemTemplate()
        {
            var root = new Grid
            {
                Padding = new Thickness(16, 10)
            };

            var card = new Frame
            {
                CornerRadius = 10,
                IsClippedToBounds = true
            };
            // FindResource returns null for a missing key, and unboxing null to double or Color
            // throws, so these keys must exist in one of the two dictionaries.
            card.SetValue(ShadowEffect.RadiusProperty, (double)FindResource("Card.Radius"));
            card.SetValue(ShadowEffect.ColorProperty, (Color)FindResource("Card.ShadowColor"));
            card.BackgroundColor = (Color)FindResource("Colors.Redesign.GrayLight");

            var content = new Grid
            {
                Padding = new Thickness(0, 8, 0, 0),
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("24,36,Auto,60")
            };
            content.BackgroundColor = (Color)FindResource("Colors.DesignSystem.White");

            var header = new Grid
            {
                Margin = new Thickness(16, 0),
                ColumnSpacing = 8,
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*")
            };
            Grid.SetRow(header, 0);

            var carIcon = new Label();
            Grid.SetColumn(carIcon, 0);
            carIcon.Style = (Style)FindResource("Icon.Car");
            carIcon.TextColor = (Color)FindResource("Colors.DesignSystem.CelticBlue");
            header.Children.Add(carIcon);

            var descriptionLabel = new Label();
            Grid.SetColumn(descriptionLabel, 1);
            descriptionLabel.SetBinding(Label.TextProperty, "Model.FullDescription");
            descriptionLabel.Style = (Style)FindResource("Label.H1");
            header.Children.Add(descriptionLabel);

            content.Children.Add(header);

            var details = new StackLayout
            {
                Margin = new Thickness(16, 0)
            };
            Grid.SetRow(details, 1);

            var vinLabel = new Label();
            // The format prefixes the bound value, so a VIN of "1ABC" shows as "VIN 1ABC".
            vinLabel.SetBinding(Label.TextProperty, new Binding("Model.VIN", stringFormat: "VIN {0}"));
            vinLabel.Style = (Style)FindResource("Label.P1.SemiBold");
            details.Children.Add(vinLabel);

            var plateLabel = new Label
            {
                FontSize = 14
            };
            plateLabel.SetBinding(Label.TextProperty, "Model.LicensePlateAndState");
            // FontSize was set directly before the style was assigned, and a locally set value
            // outranks a style setter, so this label keeps size 14.
            plateLabel.Style = (Style)FindResource("Label.P1");
            details.Children.Add(plateLabel);

            content.Children.Add(details);

            var alerts = new StackLayout
            {
                Padding = new Thickness(0, 8),
                Spacing = 8
            };
            Grid.SetRow(alerts, 2);

            // The status alert has no visibility binding and so stays shown for every row.
            var statusAlert = new AlertView();
            statusAlert.SetBinding(AlertView.TypeProperty, "Model.StatusType");
            statusAlert.SetBinding(AlertView.TitleProperty, "Model.StatusTitle");
            statusAlert.SetBinding(AlertView.MessageProperty, "Model.StatusMessage");
            alerts.Children.Add(statusAlert);

            var renewalAlert = new AlertView();
            renewalAlert.SetBinding(AlertView.TypeProperty, "Model.RenewalStatusType");
            renewalAlert.SetBinding(AlertView.TitleProperty, "Model.RenewalStatusTitle");
            renewalAlert.SetBinding(AlertView.MessageProperty, "Model.RenewalStatusMessage");
            // When the flag is false the renewal alert collapses, and the Auto alerts row shrinks
            // to fit only the status alert.
            renewalAlert.SetBinding(VisualElement.IsVisibleProperty, "Model.IsRenewalStatusVisible");
            alerts.Children.Add(renewalAlert);

            content.Children.Add(alerts);

            var footer = new Grid
            {
                Padding = new Thickness(8)
            };
            Grid.SetRow(footer, 3);
            footer.BackgroundColor = (Color)FindResource("Colors.Redesign.GrayLight");

            var recoverButton = new Button
            {
                Text = "Re-add Vehicle",
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The "." path passes the whole binding context, the row item itself, as the command
            // parameter.
            recoverButton.SetBinding(Button.CommandParameterProperty, ".");
            // Unlike the other paths, this one resolves on the context itself rather than on
            // Model.
            recoverButton.SetBinding(Button.CommandProperty, nameof(VehicleRegistrationListItemViewModel.RecoverCommand));
            recoverButton.SetBinding(VisualElement.IsVisibleProperty, "Model.ShowDetailsButton");
            recoverButton.Style = (Style)FindResource("Button.New.Primary");
            footer.Children.Add(recoverButton);

            content.Children.Add(footer);

            card.Content = content;
            root.Children.Add(card);
            return root;
        }

        /// <summary>
        /// Looks in only two dictionaries, the page's and then the application's. The page's value
        /// wins when both define the key, and null is returned when neither does.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
