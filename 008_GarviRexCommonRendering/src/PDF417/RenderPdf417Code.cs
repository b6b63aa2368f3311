/*
 * Encodes the text as a PDF417 symbol and paints each dark cell as one black pixel on a white
 * offscreen surface the size of the matrix. It then draws that surface onto the caller's canvas,
 * scaled so its width equals TargetWidth. FinalHeight is set only inside OnPainting, so read it
 * after a paint.
 */
using System.Collections.Generic;
using SkiaSharp;
using ZXing;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace GarviRex.Common.Rendering.PDF417
{
	/// <summary>
	/// Renders a PDF417 code scaled to a target width and reports the resulting height.
	/// </summary>
	public class RenderPdf417Code
	{
		private const int MinimumMarginWidth = 1;
		private const int MinimumMarginHeight = 1;

		public string Pdf417Contents { get; set; }

		public int TargetWidth { get; set; } = 544;

		public float FinalHeight { get; private set; }

		public void OnPainting(SKCanvas canvas)
		{
			// Holds the symbol to exactly 13 columns and lets the row count range from 4 to 80.
			var aspect = new Dimensions(13, 13, 4, 80);
			var hintsMap = new Dictionary<EncodeHintType, object>
			{
				[EncodeHintType.ERROR_CORRECTION] = PDF417ErrorCorrectionLevel.L5,
				[EncodeHintType.PDF417_ASPECT_RATIO] = 3,
				[EncodeHintType.PDF417_DIMENSIONS] = aspect,
				[EncodeHintType.MARGIN] = 0,
				[EncodeHintType.PDF417_COMPACTION] = Compaction.BYTE,
				[EncodeHintType.DISABLE_ECI] = true,
			};
			var writer = new PDF417Writer();
			var pdf = writer.encode(Pdf417Contents, BarcodeFormat.PDF_417, MinimumMarginWidth, MinimumMarginHeight, hintsMap);
			var sk = SKSurface.Create(new SKImageInfo(pdf.Width, pdf.Height));
			sk.Canvas.Clear(SKColors.White);

			var paint = new SKPaint()
			{
				IsAntialias = false,
				Style = SKPaintStyle.Fill,
				Color = SKColors.Black
			};

			for (int x = 0; x < pdf.Width; x++)
			{
				for (int y = 0; y < pdf.Height; y++)
				{
					if (pdf[x, y])
					{
						sk.Canvas.DrawRect(x, y, 1, 1, paint);
					}
				}
			}

			// resize to fit width
			var scale = (float)TargetWidth / (float)pdf.Width;
			// One uniform scale keeps cells square. With TargetWidth 544 and a 136-pixel-wide
			// symbol, scale is 4 and FinalHeight becomes the symbol height times 4. Save and
			// Restore stop the scale from affecting later drawing on the canvas.
			canvas.Save();
			canvas.Scale(scale, scale);
			sk.Draw(canvas, 0f, 0f, new SKPaint() { FilterQuality = SKFilterQuality.High, IsAntialias = true });
			FinalHeight = pdf.Height * scale;
			canvas.Restore();
		}
	}
}
