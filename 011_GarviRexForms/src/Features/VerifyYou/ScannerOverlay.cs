/*
 * Lays out a three-row grid that dims the top and bottom bands with translucent blur boxes, leaves
 * the middle band clear and can draw a thin red guide line across it. Captions for the top and
 * bottom bands come from two bindable properties, which the labels read through bindings against
 * the overlay itself. All children are built once in the constructor, and later text changes reach
 * the labels only through those bindings.
 */
using Xamarin.Forms;

namespace GarviRex.Forms.Features.VerifyYou
{
    public class ScannerOverlay : Grid
    {
        /// <summary>
        /// Both properties default to an empty string, so the labels start blank until a caller
        /// sets the text.
        /// </summary>
        public static readonly BindableProperty BottomTextProperty = BindableProperty.Create("BottomText", typeof(string), typeof(ScannerOverlay), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty TopTextProperty = BindableProperty.Create("TopText", typeof(string), typeof(ScannerOverlay), string.Empty, BindingMode.OneWay);

        private Label topText;
        private Label botText;

        private ScannerOverlayLineDisplayMode lineDisplayMode;

        public ScannerOverlay(ScannerOverlayLineDisplayMode lineDisplayMode) : base()
        {
            // Making the overlay its own binding context lets the label bindings by name resolve
            // to TopText and BottomText on this control rather than to an inherited context.
            this.BindingContext = this;
            this.lineDisplayMode = lineDisplayMode;
            this.VerticalOptions = LayoutOptions.FillAndExpand;
            this.HorizontalOptions = LayoutOptions.FillAndExpand;

            // The star heights total 4, so the middle row gets three quarters of the height; on an
            // 800-unit-high overlay the rows are 100, 600 and 100.
            RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(0.5, GridUnitType.Star)
            });
            RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(3, GridUnitType.Star)
            });
            RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(0.5, GridUnitType.Star)
            });

            ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(1, GridUnitType.Star)
            });

            // Only rows 0 and 2 get blur boxes, so the middle row stays unobscured.
            this.Children.Add(new Controls.Views.BlurBoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.GhostWhite,
                Opacity = 0.8
            }, 0, 0);
           

            this.Children.Add(new Controls.Views.BlurBoxView
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.GhostWhite,
                Opacity = 0.8
            }, 0, 2);


            // A mode other than Horizontal or Vertical adds no guide line.
            if (lineDisplayMode == ScannerOverlayLineDisplayMode.Horizontal)
            {
                // The horizontal line is 3 units high and centred vertically in the middle row,
                // spanning its full width.
                this.Children.Add(new BoxView
                {
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HeightRequest = 3,
                    BackgroundColor = GarviRex.Forms.Resource.Helpers.Colors.Red,
                    Opacity = 0.6
                }, 0, 1);
            }
            else if (lineDisplayMode == ScannerOverlayLineDisplayMode.Vertical)
            {
                // The vertical line is 3 units wide and centred horizontally, spanning the middle
                // row's full height.
                this.Children.Add(new BoxView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.Center,
                    WidthRequest = 3,
                    BackgroundColor = GarviRex.Forms.Resource.Helpers.Colors.Red,
                    Opacity = 0.6
                }, 0, 1);
            }

            // Text
            topText = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = GarviRex.Forms.Resource.Helpers.Colors.DarkBlue,
                FontSize = GarviRex.Forms.Configuration.App.ScreenWidth * 0.045,
                AutomationId = "verifyOtherLicenseOverlay_TopTextLabel"
            };
            // The font size scales with screen width: a width of 400 gives 18.
            topText.SetBinding(Label.TextProperty, "TopText");
            // Each label goes into the same cell as a blur box but is added after it, so it is
            // drawn on top.
            this.Children.Add(topText, 0, 0);


            botText = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                TextColor = GarviRex.Forms.Resource.Helpers.Colors.DarkBlue,
                FontSize = GarviRex.Forms.Configuration.App.ScreenWidth * 0.045,
                AutomationId = "verifyOtherLicenseOverlay_BottomTextLabel"
            };
            botText.SetBinding(Label.TextProperty, "BottomText");
            this.Children.Add(botText, 0, 2);

            
        }

        /// <summary>
        /// The wrappers read and write the bindable properties, so setting them updates the bound
        /// labels.
        /// </summary>
        public string TopText
        {
            get { return (string)GetValue(TopTextProperty); }
            set { SetValue(TopTextProperty, value); }
        }

        public string BottomText
        {
            get { return (string)GetValue(BottomTextProperty); }
            set { SetValue(BottomTextProperty, value); }
        }
    }
}
