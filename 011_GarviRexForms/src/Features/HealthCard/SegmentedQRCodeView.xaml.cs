/*
 * Shows segment groups in a square carousel sized to the screen and draws a QR code on a Skia
 * canvas when that canvas paints. The constructor gives the same segments to the carousel items
 * and to the view model. The paint handler rebuilds the QR path from the sender's segment group on
 * every paint and stretches it to fill the canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarviRex.Forms.Configuration;
using GarviRex.Forms.Controls.Views;
using GarviRex.Common.Rendering.QR.Segmented;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SegmentedQRCodeView : ContentView
{
	public SegmentedQRCodeView(string automationId, IEnumerable<SegmentGroup> segments)
	{
		AutomationId = automationId;
		
		InitializeComponent();

		// Side is 55% of screen width, capped at 500; a 400-wide screen gives 220.
		var targetSize = Math.Min(App.ScreenWidth * 0.55, 500);
		CarouselView.WidthRequest = targetSize;
		CarouselView.HeightRequest = targetSize;

		CarouselView.ItemsSource = segments;
		BindingContext = new SegmentedQRCodeViewModel(segments);
	}


	private void OnCanvasViewPaintSurface(object? sender, SKPaintSurfaceEventArgs e)
	{
		if (sender is not SegmentGroupCanvasView canvasView)
			return;
		
		// With no group or no segments, nothing is drawn.
		if (canvasView.SegmentGroup == null || !canvasView.SegmentGroup.Segments.Any())
			return;

		try
		{
			var info = e.Info;

			// Get the drawing surface's canvas
			var surface = e.Surface;
			var canvas = surface.Canvas;

			// Create a paint object
			var paint = new SKPaint
			{
				Style = SKPaintStyle.Fill,
				Color = SKColors.Black,
				IsAntialias = false,
				FilterQuality = SKFilterQuality.None,
			};

			// Create the SkiaSharp.SKPath object of the QR code.
			var qrCodePath = SegmentedQRCodeHelper.GenerateQRCode(canvasView.SegmentGroup.Segments).ToSkiaSvgPath();

			// Begin modifying the canvas
			canvas.Clear();
			qrCodePath.GetTightBounds(out var pathRect);
			// Transforms apply to points in reverse, so the path midpoint lands at canvas center;
			// each axis scales separately, so a 30-wide path on a 300-wide canvas with zero stroke
			// scales by 10.
			canvas.Translate(info.Width / 2, info.Height / 2);
			float scaleX = info.Width / (pathRect.Width + paint.StrokeWidth);
			float scaleY = info.Height / (pathRect.Height + paint.StrokeWidth);
			canvas.Scale(scaleX, scaleY);
			canvas.Translate(-pathRect.MidX, -pathRect.MidY);
			
			// Draw the path to the canvas
			canvas.DrawPath(qrCodePath, paint);
		}
        catch (Exception ex)
		{
			// Failures are only logged, so painting never throws.
			Console.WriteLine($"Failed to update image: {ex}");
		}
	}
}
