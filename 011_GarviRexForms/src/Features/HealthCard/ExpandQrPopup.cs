/*
 * Shows a popup holding a carousel of segment groups, each drawn as a QR code with SkiaSharp. The
 * constructor makes the carousel square and binds the segments to it. OnAppearing then lays out
 * the popup from IsLargePopup and IsBottomPopup, so set those flags before the popup appears. Show
 * pushes the page onto the Rg.Plugins popup stack, and AddDismiss adds a button that pops the top
 * popup and can register a callback.
 */
namespace GarviRex.Forms.Features.HealthCard;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Common.Rendering.QR.Segmented;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Buttons;
using GarviRex.Forms.Controls.Popups;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExpandQrPopup : BasePopupPage
{
    private int horizontalMargin;
    private int verticalMargin;
    /// <summary>
    /// Stops re-entry, so repeated presses during the pop animation start only one Dismiss.
    /// </summary>
    private bool btnIsPressed;

    public ExpandQrPopup(string automationId, IEnumerable<SegmentGroup> segments)
    {
        AutomationId = automationId;
        InitializeComponent();

        HasSystemPadding = Device.RuntimePlatform == Device.Android;
        HasKeyboardOffset = false;

        // The side is three quarters of the screen width, capped at 500: a 400-wide screen gives
        // 300, and an 800-wide screen gives 500.
        var width = Math.Min(App.ScreenWidth * 0.75, 500);

        carouselView.WidthRequest = width;
        carouselView.HeightRequest = width;

        carouselView.ItemsSource = segments;
    }

    public bool IsLargePopup { get; set; }

    public bool IsBottomPopup { get; set; }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        SetView();
    }

    public async Task Show(bool animated = true)
    {
        // Nothing is pushed when the topmost popup already has this AutomationId, so the same
        // popup is not stacked on itself twice.
        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count > 0)
        {
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack[Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count - 1] is Popup popup)
            {
                if (popup.AutomationId == AutomationId)
                {
                    return;
                }
            }
        }

        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(this, animated);
    }

    public void AddDismiss(Action? dismissed = null)
    {
        var btnDismiss = new NegativeButton
        {
            Text = "Dismiss",
        };

        btnDismiss.Pressed += async (sender, e) => 
        {
            if (!this.btnIsPressed)
            {
                this.btnIsPressed = true;
                await Dismiss();
                this.btnIsPressed = false;
            }
        };

        vwButtonContainer.Children.Add(btnDismiss);

        // The callback runs every time the page disappears, whichever way it was closed. Each call
        // to AddDismiss adds another button and handler.
        if (dismissed is not null)
        {
            Disappearing += (sender, e) =>
            {
                dismissed();
            };
        }
    }

    public async Task Dismiss()
    {
        if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count <= 0)
        {
            return;
        }

        // This pops whatever popup is on top, which is this page only if nothing was pushed above
        // it.
        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync();
    }

    private void SetView()
    {
        // The XAML top margin is read only once, because the last line of this method overwrites
        // Margin.
        if (this.verticalMargin == 0)
        {
            this.verticalMargin = Convert.ToInt32(this.vwPopup.Margin.Top);
        }

        // This is reset to 40 on every appearance, and SetLargePopup may then lower it to 10.
        this.horizontalMargin = 40;

        if (this.IsLargePopup)
        {
            this.SetLargePopup();
        }

        if (this.IsBottomPopup)
        {
            vwPopup.VerticalOptions = LayoutOptions.End;
        }

        // A non-bottom popup with an explicit height between 1 and 250 is raised to 250. An unset
        // height of -1 fails the check and is left alone.
        if (!this.IsBottomPopup && this.vwPopup.HeightRequest > 1 && this.vwPopup.HeightRequest < 250)
        {
            this.vwPopup.HeightRequest = 250;
            this.scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
        }

        vwPopup.Margin = new Thickness((double)this.horizontalMargin, (double)this.verticalMargin, (double)this.horizontalMargin, (double)this.verticalMargin);
    }

    private void SetLargePopup()
    {
        vwPopup.WidthRequest = App.ScreenWidth;

        vwBodyContent.HorizontalOptions = LayoutOptions.FillAndExpand;
        vwBodyContent.VerticalOptions = LayoutOptions.FillAndExpand;

        horizontalMargin = 10;
        vwPopup.ForceLayout();
    }

    private void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs e)
    {
        if (sender is GarviRex.Forms.Controls.Views.SegmentGroupCanvasView canvasView)
        {
            // Get values for drawing
            if (canvasView.SegmentGroup is not null && canvasView.SegmentGroup.Segments.Any())
            {
                try
                {
                    SKImageInfo info = e.Info;
                    SKCanvas canvas = e.Surface.Canvas;

                    // Define painting settings
                    var paint = new SKPaint
                    {
                        Style = SKPaintStyle.Fill,
                        Color = SKColors.Black,
                        IsAntialias = false,
                        FilterQuality = SKFilterQuality.None
                    };

                    // The QR path is rebuilt from the segments on every paint.
                    SKPath path = SegmentedQRCodeHelper.GenerateQRCode(canvasView.SegmentGroup.Segments).ToSkiaSvgPath();

                    // Clear render
                    canvas.Clear();

                    // Calculate dynamic size
                    path.GetTightBounds(out SKRect bounds);

                    // Figure out what scale would be required to fit height
                    canvas.Translate(info.Width / 2, info.Height / 2);
                    // Each axis is scaled on its own so the path bounds, plus stroke width, fill
                    // the surface. For example, a 600-pixel width with 30-unit bounds and zero
                    // stroke gives a scale of 20. A non-square canvas stretches the code.
                    canvas.Scale(info.Width / (bounds.Width + paint.StrokeWidth), info.Height / (bounds.Height + paint.StrokeWidth));
                    // Moves the path's centre to the origin, which the first translate placed at
                    // the canvas centre.
                    canvas.Translate(-bounds.MidX, -bounds.MidY);

                    // Draw QR Code
                    canvas.DrawPath(path, paint);
                }
                catch (Exception ex)
                {
                    // A failure is only logged, so the canvas keeps whatever was drawn before the
                    // exception.
                    Console.WriteLine($"Failed to update image: {ex}");
                }
            }
        }
    }
}
