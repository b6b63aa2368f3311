/*
 * Builds, in code, the row template for the page's list. LoadDataTemplate sets ItemTemplate to a
 * factory that creates a new set of layouts and labels for each row and binds them by property
 * name to that row's item. A horizontal header holds the name, descriptions, a date range, number
 * and state; it sits next to a stretching spacer and a "REVOKED" frame. Styles and the converter
 * are looked up by string key in the page's Resources each time a row is built, so those entries
 * must exist by then.
 */
using GarviRex.Forms.Controls.Labels;
using Xamarin.Forms;

namespace GarviRex.Forms.Features.WildLife;

public partial class WildLifePage
{
    private void LoadDataTemplate()
    {
        // The lambda runs once per row the list creates, so no controls are shared between rows.
        // Each binding resolves against that row's item, not the page.
        ItemTemplate = new DataTemplate(() =>
        {
            StackLayout stackHeader = new()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 5,
                Margin = new Thickness(0, 5)
            };
            Label lblName = new()
            {
                Margin = new Thickness(5, 0, 0, 0),
                FontSize = 14,
                FontFamily = "Fonts.SFProTextBold",
                FontAttributes = FontAttributes.Bold
            };
            lblName.SetBinding(Label.TextProperty, new Binding("Name"));
            stackHeader.Children.Add(lblName);

            // The style is looked up by key and cast directly, so a missing key or a value of the
            // wrong type throws while the row is being built.
            SmallLabel lblDescription = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12,
                Margin = new Thickness(10, 0, 0, 0)
            };
            lblDescription.SetBinding(Label.TextProperty, new Binding { Path = "Description" });
            stackHeader.Children.Add(lblDescription);

            StackLayout stackDates = new()
            {
                Orientation = StackOrientation.Horizontal
            };

            SmallLabel lblStartDate = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12,
                Margin = new Thickness(10, 0, 0, 0)
            };
            // The format writes the month with no leading zero and the day with two digits, and
            // puts "Effective " in front.
            lblStartDate.SetBinding(Label.TextProperty, new Binding { StringFormat = "Effective {0:M/dd/yyyy}", Path = "StartDate" });
            // Visibility and text both bind to the same property. Whether the label shows depends
            // on what the NotNullConverter resource returns for StartDate.
            lblStartDate.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "StartDate" });
            stackDates.Children.Add(lblStartDate);

            // This label has no left margin, and its format starts with " to ", so it reads as the
            // end of the start date text in the same horizontal row.
            SmallLabel lblEndDate = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12
            };
            lblEndDate.SetBinding(Label.TextProperty, new Binding { StringFormat = " to {0:M/dd/yyyy}", Path = "EndDate" });
            lblEndDate.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "EndDate" });
            stackDates.Children.Add(lblEndDate);

            stackHeader.Children.Add(stackDates);

            SmallLabel lblNumber = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12,
                Margin = new Thickness(10, 0, 0, 0)
            };
            // "{0}" has no format specifier, so the bound value's default string form is inserted
            // after "Number: ".
            lblNumber.SetBinding(Label.TextProperty, new Binding { StringFormat = "Number: {0}", Path = "Number" });
            lblNumber.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "Number" });
            stackHeader.Children.Add(lblNumber);

            SmallLabel lblState = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12,
                Margin = new Thickness(10, 0, 0, 0)
            };
            lblState.SetBinding(Label.TextProperty, new Binding { StringFormat = "State: {0}", Path = "State" });
            lblState.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "State" });
            stackHeader.Children.Add(lblState);

            SmallLabel lblDescriptionBadge = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Label.Invalid"],
                FontSize = 12,
                Margin = new Thickness(10, 0, 0, 0)
            };
            // This binds Description again, as lblDescription does, but only this label also binds
            // its visibility to the converter.
            lblDescriptionBadge.SetBinding(Label.TextProperty, new Binding { Path = "Description" });
            lblDescriptionBadge.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "Description" });
            stackHeader.Children.Add(lblDescriptionBadge);

            StackLayout stackLayout = new()
            {
                Orientation = StackOrientation.Horizontal,
                Children = { stackHeader }
            };

            // The spacer fills and expands, so it takes the width left over in the horizontal row
            // and pushes the frame toward the far edge.
            ContentView viewStatus = new()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            stackLayout.Children.Add(viewStatus);

            Frame frame = new()
            {
                Style = (Style)Resources["Styles.Wildlife.Badge.Frame.Revoked"]
            };

            // Only the frame's visibility depends on Status. The label inside always reads
            // "REVOKED", whatever the Status value is.
            frame.SetBinding(IsVisibleProperty, new Binding { Converter = (IValueConverter)Resources["NotNullConverter"], Path = "Status" });

            Label lblRevoked = new()
            {
                Text = "REVOKED",
                Style = (Style)Resources["Styles.Wildlife.Badge.Label"]
            };

            frame.Content = lblRevoked;

            stackLayout.Children.Add(frame);

            return stackLayout;
        });
    }
}
