/*
 * Builds in code the data template for one immunization item: a horizontal row with an index
 * indicator, a details column of bold name and lot number above a plain location, and a
 * right-aligned date. Every label binds its font size, text and visibility to the item's view
 * model, so a field whose Has flag is false hides instead of leaving a blank line. GetColor
 * resolves the named text color for the two bold labels.
 */
using GarviRex.Forms.Controls.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard
{
    public partial class SmartHealthCardView : ContentView
    {
        private DataTemplate CreateImmunizationTemplate()
        {
            // The factory runs once per templated item, so each row gets its own controls, and the
            // bindings resolve against that item as the binding context.
            return new DataTemplate(() =>
            {
                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Margin = new Thickness(0, 8)
                };

                var indicator = new ImmunizationIndicatorView();
                indicator.SetBinding(ImmunizationIndicatorView.TextProperty, nameof(ImmunizationViewModel.Index));
                row.Children.Add(indicator);

                // Zero spacing keeps the name, lot number and location lines stacked tightly.
                var details = new StackLayout { Spacing = 0 };

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    TextColor = GetColor("Colors.Charcoal")
                };
                nameLabel.SetBinding(Label.FontSizeProperty, nameof(ImmunizationViewModel.FontSize));
                nameLabel.SetBinding(Label.TextProperty, nameof(ImmunizationViewModel.Name));
                nameLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ImmunizationViewModel.HasName));
                details.Children.Add(nameLabel);

                var lotNumberLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    TextColor = GetColor("Colors.Charcoal")
                };
                lotNumberLabel.SetBinding(Label.FontSizeProperty, nameof(ImmunizationViewModel.FontSize));
                lotNumberLabel.SetBinding(Label.TextProperty, nameof(ImmunizationViewModel.LotNumber));
                lotNumberLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ImmunizationViewModel.HasLotNumber));
                details.Children.Add(lotNumberLabel);

                var locationLabel = new Label();
                locationLabel.SetBinding(Label.FontSizeProperty, nameof(ImmunizationViewModel.FontSize));
                locationLabel.SetBinding(Label.TextProperty, nameof(ImmunizationViewModel.Location));
                locationLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ImmunizationViewModel.HasLocation));
                details.Children.Add(locationLabel);

                row.Children.Add(details);

                // EndAndExpand lets the date take the width left over in the row, so with End text
                // alignment the date sits at the far right.
                var dateLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    HorizontalTextAlignment = TextAlignment.End
                };
                dateLabel.SetBinding(Label.FontSizeProperty, nameof(ImmunizationViewModel.FontSize));
                dateLabel.SetBinding(Label.TextProperty, nameof(ImmunizationViewModel.OccurrenceDate));
                dateLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ImmunizationViewModel.HasOccurrenceDate));
                row.Children.Add(dateLabel);

                return row;
            });
        }

        private Color GetColor(string key)
        {
            // The view's own resources are checked first. The application's resources are checked
            // only when Application.Current is not null.
            if (Resources.TryGetValue(key, out var value)
                || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
            {
                // A key that maps to a non-Color value makes this cast throw.
                return (Color)value;
            }

            // Default is returned when neither dictionary has the key, so the label keeps the
            // platform's default text color.
            return Color.Default;
        }
    }
}
