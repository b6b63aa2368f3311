/*
 * Shows the current driver license's number, date of birth, restrictions and endorsements in a
 * scrolling view, and draws its PDF417 barcode on a Skia canvas. The constructor fills the labels
 * once from App.LicenseState and App.LicenseDetailsState. The generated restriction and
 * endorsement labels are kept in two lists so that a later LabelColor change can recolor them. The
 * barcode is rebuilt from the AAMVA code on each paint, and the canvas height is then set from the
 * rendered result.
 */
using System.Collections.Generic;
using GarviRex.Common.Rendering.PDF417;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Labels;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicenseInfoLayout : ScrollView
    {
        /// <summary>
        /// Labels added to layoutEndorsement, kept for recoloring; holds a single "None" label when
        /// the license has no endorsements.
        /// </summary>
        private List<RegularLabel> endorsements;
        private List<RegularLabel> restrictions;
        private RenderPdf417Code barcodeRender;
        /// <summary>
        /// Defaults to white, the same color given to the generated labels; a change recolors the
        /// fixed and generated labels.
        /// </summary>
        public static readonly BindableProperty LabelColorProperty = BindableProperty.Create(nameof(LabelColor), typeof(Color), typeof(LicenseInfoLayout), Color.White, BindingMode.TwoWay, propertyChanged: OnLabelColorPropertyChanged);
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(LicenseInfoLayout), null, BindingMode.TwoWay, propertyChanged: OnLabelTextPropertyChanged);

        public LicenseInfoLayout() : base()
        {
            endorsements = new List<RegularLabel>();
            restrictions = new List<RegularLabel>();
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            // InitializeComponent creates the named XAML elements, so it must run before
            // LayoutContent uses them; the two lists must exist before then too.
            InitializeComponent();
            LayoutContent();
        }

        public void LayoutContent()
        {
            var fontSize = 20;
            // With no license loaded, the labels keep their XAML values and only the content is
            // set.
            if(App.LicenseState != null)
            {
                lblLicenseNumber.Text = App.LicenseState.DriverLicenseNumber;
                // For example, under an English culture this gives "March 05, 1990".
                lblDateOfBirth.Text = App.LicenseDetailsState.DateOfBirth.ToString("MMMM dd, yyyy");

                // A null list counts as empty, so both null and empty produce one "None" label.
                if ((App.LicenseDetailsState.LicenseRestrictions ?? new List<GarviRex.Common.Unified.Features.Licenses.LicenseRestrictionContract>()).Count > 0)
                {
                    foreach(var restriction in App.LicenseDetailsState.LicenseRestrictions ?? new List<GarviRex.Common.Unified.Features.Licenses.LicenseRestrictionContract>())
                    {
                        // Restrictions show code and text, e.g. code "B" with text "Corrective
                        // lenses" gives "B - Corrective lenses".
                        var restrictionLabel = new RegularLabel
                        {
                            Text = $"{restriction.Code} - {restriction.Text}",
                            FontSize = fontSize,
                            TextColor = Color.White
                        };
                        layoutRestriction.Children.Add(restrictionLabel);
                        restrictions.Add(restrictionLabel);
                    }
                }
                else
                {
                    var restrictionLabel = new RegularLabel
                    {
                        Text = "None",
                        FontSize = fontSize,
                        TextColor = Color.White
                    };
                    layoutRestriction.Children.Add(restrictionLabel);
                    restrictions.Add(restrictionLabel);
                }

                if((App.LicenseDetailsState.LicenseEndorsements ?? new List<GarviRex.Common.Unified.Features.Licenses.LicenseEndorsementContract>()).Count > 0)
                {
                    foreach(var endorsement in App.LicenseDetailsState.LicenseEndorsements ?? new List<GarviRex.Common.Unified.Features.Licenses.LicenseEndorsementContract>())
                    {
                        // Endorsements show only their code.
                        var endorsementLabel = new RegularLabel
                        {
                            Text = endorsement.Code,
                            FontSize = fontSize,
                            TextColor = Color.White
                        };
                        layoutEndorsement.Children.Add(endorsementLabel);
                        endorsements.Add(endorsementLabel);
                    }
                }
                else
                {
                    var endorsementLabel = new RegularLabel
                    {
                        Text = "None",
                        FontSize = fontSize,
                        TextColor = Color.White
                    };
                    layoutEndorsement.Children.Add(endorsementLabel);
                    endorsements.Add(endorsementLabel);
                }
            }

            // layoutBody, now holding the added labels, becomes the scroll view's content.
            Content = layoutBody;
        }

        public Color LabelColor
        {
            get => (Color)GetValue(LabelColorProperty);
            set => SetValue(LabelColorProperty, value);
        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        private void OnPainting(object sender, SKPaintSurfaceEventArgs e)
        {
            // Night mode sets a 10-unit margin before the width is computed, so the barcode is
            // drawn narrower.
            if (App.IsNightMode)
                barcodeCanvas.Margin = new Thickness(10, 10, 10, 10);

            // Removes the left margin twice, taking both sides as equal: a 400-wide view with
            // margin 10 gives 380.
            var width = (int)(Width - barcodeCanvas.Margin.Left * 2);
            barcodeCanvas.WidthRequest= width;

            var canvas = e.Surface?.Canvas;

            // A new renderer is made on every paint; a missing AAMVA code becomes an empty string.
            barcodeRender = new RenderPdf417Code()
            {
                TargetWidth = width,
                Pdf417Contents = App.LicenseDetailsState?.AAMVACode ?? string.Empty
            };

            // Ratio of surface pixels to layout units, e.g. 300 pixels over 100 units gives 3, so
            // the renderer can draw in layout units.
            var scale = (float)(e.Info.Height / barcodeCanvas.Height);
            canvas.Scale(scale);
            barcodeRender.OnPainting(canvas);
            // Set after drawing, so the canvas height follows the barcode's rendered height.
            barcodeCanvas.HeightRequest = barcodeRender.FinalHeight;
        }

        /// <summary>
        /// Forwards to LabelColorPropertyChanged with the same arguments.
        /// </summary>
        static void OnLabelColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LabelColorPropertyChanged(bindable, oldValue, newValue);
        }

        static void OnLabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LabelTextPropertyChanged(bindable, oldValue, newValue);
        }

        /// <summary>
        /// Applies the new color to both fixed labels and to every label held in the two lists.
        /// </summary>
        static void LabelColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var controls = (LicenseInfoLayout)bindable;

            controls.lblDateOfBirth.TextColor = (Color)newValue;
            controls.lblLicenseNumber.TextColor = (Color)newValue;
            foreach(var endorsement in controls.endorsements)
            {
                endorsement.TextColor = (Color)newValue;
            }
            foreach (var restriction in controls.restrictions)
            {
                restriction.TextColor = (Color)newValue;
            }
        }

        /// <summary>
        /// Writes the same string to both the date of birth and license number labels; a null value
        /// gives null text.
        /// </summary>
        static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var controls = (LicenseInfoLayout)bindable;
            controls.lblDateOfBirth.Text = newValue?.ToString();
            controls.lblLicenseNumber.Text = newValue?.ToString();
        }
    }
}
