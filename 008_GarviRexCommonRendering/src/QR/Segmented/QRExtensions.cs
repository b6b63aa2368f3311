/*
 * Turns the module matrix of an encoded QRCode into one of three outputs: a scaled BitMatrix with
 * a quiet zone, a raster drawing on a Skia canvas at a whole-number scale, or an SVG-style path of
 * unit squares. Each method reads Matrix and throws InvalidOperationException when it is null.
 * Only cells equal to 1 are treated as dark.
 */
using System;
using System.Text;
using SkiaSharp;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace GarviRex.Common.Rendering.QR.Segmented
{
	/// <summary>
	/// Extension methods that add QR generation capabilities to an existing engine.
	/// </summary>
	public static class QRExtensions
	{
		public static BitMatrix AsQrBitMatrix(this QRCode target, int width = 0, int height = 0, int quietZone = 4)
		{
			var input = target.Matrix;
			if (input == null)
			{
				throw new InvalidOperationException();
			}

			var sourceWidth = input.Width;
			var sourceHeight = input.Height;
			var displayWidth = sourceWidth + (quietZone << 1);
			var displayHeight = sourceHeight + (quietZone << 1);
			var finalWidth = Math.Max(width, displayWidth);
			var finalHeight = Math.Max(height, displayHeight);
			// Each module becomes a block of multiple by multiple pixels, and the leftover space
			// is split as padding. For 21 modules, quietZone 4 and width 200, displayWidth is 29,
			// multiple is 200/29 = 6, and leftPadding is (200-126)/2 = 37. Requests smaller than
			// the display size still get multiple 1.
			var multiple = Math.Min(finalWidth / displayWidth, finalHeight / displayHeight);
			var leftPadding = (finalWidth - (sourceWidth * multiple)) / 2;
			var topPadding = (finalHeight - (sourceHeight * multiple)) / 2;

			var output = new BitMatrix(finalWidth, finalHeight);

			for (int inputY = 0, outputY = topPadding; inputY < sourceHeight; inputY++, outputY += multiple)
			{
				// Write the contents of this row of the barcode
				for (int inputX = 0, outputX = leftPadding; inputX < sourceWidth; inputX++, outputX += multiple)
				{
					if (input[inputX, inputY] == 1)
					{
						output.setRegion(outputX, outputY, multiple, multiple);
					}
				}
			}

			return output;
		}

		public static void DrawToSurface(this QRCode target, SKCanvas canvas, int size)
		{
			var input = target.Matrix;
			if (input == null)
			{
				throw new InvalidOperationException();
			}

			var surface = SKSurface.Create(new SKImageInfo(input.Width, input.Height));
			surface.Canvas.Clear(SKColors.White);

			var paint = new SKPaint()
			{
				Style = SKPaintStyle.Fill,
				Color = SKColors.Black,
				IsAntialias = false,
				FilterQuality = SKFilterQuality.None
			};

			for (int inputY = 0; inputY < input.Height; inputY++)
			{
				for (int inputX = 0; inputX < input.Width; inputX++)
				{
					if (input[inputX, inputY] == 1)
					{
						surface.Canvas.DrawRect(inputX, inputY, 1, 1, paint);
					}
				}
			}

			//
			// From here, resize from QR bitmatrix onto the target canvas, integer only
			//
			float targetScale = (float)size / (float)input.Height;
			// Only whole multiples are used, so cell edges stay sharp. For size 210 and 25
			// modules, targetScale 8.4 gives integerScale 8, and the 10 unused pixels are split by
			// translating 5 pixels on each axis before scaling.
			float integerScale = (float)Math.Floor(targetScale);
			float subScale = targetScale - integerScale;
			int scaleCenter = (int)Math.Round(input.Width * subScale / 2d);

			canvas.Save();
			canvas.Translate(scaleCenter, scaleCenter);
			canvas.Scale(integerScale,integerScale);
			surface.Draw(canvas, 0, 0, paint);
			canvas.Restore();
		}

		public static SKPath ToSkiaSvgPath(this QRCode target)
		{
			StringBuilder t = new StringBuilder();
			var input = target.Matrix;
			if (input == null)
			{
				throw new InvalidOperationException();
			}

			var paint = new SKPaint();
			paint.Style = SKPaintStyle.Fill;
			paint.Color = SKColors.Black;
			paint.IsAntialias = false;
			paint.FilterQuality = SKFilterQuality.None;

			for (int inputY = 0; inputY < input.Height; inputY++)
			{
				for (int inputX = 0; inputX < input.Width; inputX++)
				{
					if (input[inputX, inputY] == 1)
					{
						// Each dark cell adds a closed 1 by 1 square subpath; cell (3,5), for
						// example, gives M3,5h1v1h-1z. The resulting path is in module units, so
						// the caller must scale it.
						t.Append(" M"+inputX.ToString()+","+inputY.ToString()+"h1v1h-1z");
					}
				}
			}
			return SKPath.ParseSvgPathData(t.ToString());
		}
	}
}
