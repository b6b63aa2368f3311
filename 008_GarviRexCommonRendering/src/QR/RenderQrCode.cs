/*
 * Draws a styled QR code on a Skia canvas, optionally over a square crop of a profile picture.
 * Finder, timing and edge alignment patterns are filled as solid squares, while ordinary light and
 * dark cells become round dots. OnPainting first validates the settings. It then builds a matrix
 * whose values tag each cell's role, ensures the cached background exists, and paints cell by
 * cell. Setting ProfileImage, Size, Margin or WhiteMargin clears init, so the background is
 * rebuilt on the next paint.
 */
using System;
using System.Text;
using SkiaSharp;
using ZXing;
using ZXing.QrCode.Internal;

namespace GarviRex.Common.Rendering.QR
{
	/// <summary>
	/// Renders a QR Code to some Skia drawing surface
	/// </summary>
	public class RenderQrCode : IDisposable
	{
		public byte[] ProfileImage
		{
			get => this.profileImage;
			set { this.profileImage = value; this.init = false;}
		}

		public byte Opacity { get; set; } = 0xFF;

		/// <summary>
		/// Dot diameter as a fraction of a cell, checked to lie between 0 and 1.
		/// </summary>
		public float DataDotScale { get; set; } = 0.2f;

		public SKColor DarkColor { get; set; } = SKColors.Black;
		public SKColor LightColor { get; set; } = SKColors.White;

		public string QrContents { get; set; }

		public int Size
		{
			get => this.size;
			set
			{
				this.size = value; this.init = false;
			}
		}

		public float Margin
		{
			get => this.margin;
			set
			{
				this.margin = value; this.init = false;
			}
		}

		public bool WhiteMargin
		{
			get => this.whiteMargin;
			set { this.whiteMargin = value; this.init = false;}
		}

		public void OnPainting(SKCanvas canvas)
		{
			if (string.IsNullOrWhiteSpace(QrContents))
				return;
			if (Size < 0)
			{
				throw new ArgumentException("Error: a negative size is given. (size < 0)");
			}
			if (Margin < 0f)
			{
				throw new ArgumentException("Error: a negative margin is given. (margin < 0)");
			}
			if (Size - 2f * Margin <= 0f)
			{
				throw new ArgumentException("Error: there is no space left for the QRCode. (size - 2 * margin <= 0)");
			}
			var matrix = GetBitMatrix(QrContents);
			// Each cell must get at least one unit. Size 640 and Margin 40 leave 560 units, which
			// is enough for any matrix up to 560 cells wide.
			if (Size - 2f * Margin < matrix.Width)
			{
				throw new ArgumentException($"Error: there is no space left for the QRCode. (size - 2 * margin < {matrix.Width})");
			}
			if (DataDotScale < 0f || DataDotScale > 1)
			{
				throw new ArgumentException("Error: an illegal data dot scale is given. (dataDotScale < 0 || dataDotScale > 1)");
			}
			var ss = Size - 2 * Margin;
			var s = matrix.Width;
			float w;
			float h;
			// The code area is square, so w and h are equal. For example, 560 units across a
			// 25-cell matrix give cells of 22.4.
			w = ss / s;
			h = ss / s;
			// With WhiteMargin, the background covers only the code area at offset Margin (560
			// units at 40 by default). Otherwise it fills the whole Size square from the origin.
			var backgroundSize = ss + (WhiteMargin ? 0f : Margin * 2f);
			var backgroundpos = WhiteMargin ? Margin : 0f;

			var color1 = new SKPaint() { IsAntialias = true, Style = SKPaintStyle.Fill, Color = DarkColor };
			var color0 = new SKPaint() { IsAntialias = true, Style = SKPaintStyle.Fill, Color = LightColor };
			var colorDbg3 = new SKPaint() { Style = SKPaintStyle.Fill, Color = SKColor.FromHsv(0, 0, 100, Opacity) };
			var colorDbg4 = new SKPaint() { Style = SKPaintStyle.Fill, Color = SKColor.FromHsv(0, 0, 0, Opacity) };

			InitBackgroundImage(backgroundSize);

			if (image != null)
				canvas.DrawImage(this.image, backgroundpos, backgroundpos);

			for (var y = 0; y < matrix.Height; y++)
			{
				for (var x = 0; x < matrix.Width; x++)
				{
					switch (matrix[x, y])
					{
						// Pattern cells are drawn as full squares in black with Opacity as alpha.
						// Light cells inside or beside patterns carry BytePtc and are drawn as
						// white squares, not dots.
						case BytePos:
						case ByteAgn:
						case ByteTmg:
							FillRectangle(canvas, colorDbg4,
								margin + x * w, margin + y * h,
								margin + (x + 1) * w, margin + (y + 1) * h
							);
							break;

						// Dots are centred in their cell. With DataDotScale 0.2 and w 22.4, the
						// dot in column 3 spans from 40+3.4*22.4 to 40+3.6*22.4, about 4.48 units
						// across.
						case ByteDta:
							FillCircle(canvas, color1,
								margin + (x + 0.5f * (1f - DataDotScale)) * w,
								margin + (y + 0.5f * (1f - DataDotScale)) * h,
								margin + (x + 0.5f * (1f + DataDotScale)) * w,
								margin + (y + 0.5f * (1f + DataDotScale)) * h
							);
							break;

						case BytePtc:
							FillRectangle(canvas, colorDbg3,
								margin + x * w, margin + y * h,
								margin + (x + 1) * w, margin + (y + 1) * h
							);
							break;

						case ByteEpt:
							FillCircle(canvas, color0,
								margin + (x + 0.5f * (1f - DataDotScale)) * w,
								margin + (y + 0.5f * (1f - DataDotScale)) * h,
								margin + (x + 0.5f * (1f + DataDotScale)) * w,
								margin + (y + 0.5f * (1f + DataDotScale)) * h
							);
							break;
					}
				}
			}
		}

		public static void FillRectangle(SKCanvas canvas, SKPaint color,
			float left, float top, float right, float bottom)
		{
			canvas.DrawRect(new SKRect(left, top, right, bottom), color);
		}

		public static void FillCircle(SKCanvas canvas, SKPaint color,
			float left, float top, float right, float bottom)
		{
			// Radius comes from the vertical span alone, so the box is assumed square, and the
			// centre sits one radius in from left and top.
			var radius = (bottom - top) / 2;
			var x = left + radius;
			var y = top + radius;
			canvas.DrawCircle(x, y, radius, color);
		}


		private float margin = 40f;
		private int size = 640;
		private bool whiteMargin = true;

		private void InitBackgroundImage(float backgroundImageSize)
		{
			// A null profile image drops any cached background but leaves init false, so this
			// check repeats on every paint.
			if (init)
				return;
			if (profileImage == null)
			{
				image?.Dispose();
				image = null;
				return;
			}
			init = true;

			var backgroundImageInfo = new SKImageInfo((int)backgroundImageSize, (int)backgroundImageSize);
			using (var inputbmp = SKBitmap.Decode(profileImage))
			using (var surf = SKSurface.Create(backgroundImageInfo))
			{
				// Takes a square the full width of the bitmap, starting 0.1286 of its height down,
				// and stretches it over the background square, whose side is truncated to whole
				// pixels.
				var renderY = 0.1286f * inputbmp.Height;
				var boundize = inputbmp.Width;
				surf.Canvas.DrawBitmap(inputbmp, new SKRect(0, renderY, boundize, renderY + boundize),
					new SKRect(0f, 0f, backgroundImageSize, backgroundImageSize));                
				image = surf.Snapshot();
			}
		}

		private SKImage image;
		private byte[] profileImage;
		private bool init = false;

		private const int ByteEpt = 0; // empty    (HTML: White)
		private const int ByteDta = 1; // data     (HTML: Black)
		private const int BytePos = 2; // position (HTML: Red)
		private const int ByteAgn = 3; // alignment(HTML: Blue)
		private const int ByteTmg = 4; // timing   (HTML: Yellow)
		private const int BytePtc = 5; // protected(HTML: Cyan)

		/// <summary>
		/// Encodes at error correction level H, then rewrites cells so each value names its role.
		/// Pattern cells become ByteAgn, BytePos or ByteTmg when dark and BytePtc when light; all
		/// other cells keep 0 or 1 and are drawn as dots. A WriterException is printed to the
		/// console and null is returned.
		/// </summary>
		private static ByteMatrix GetBitMatrix(string contents)
		{
			try
			{
				var qr = GetProtoQrCode(contents, ErrorCorrectionLevel.H);
				var agnCenter = qr.Version.AlignmentPatternCenters;
				var matrix = qr.Matrix;

				var len = matrix.Width;

				//
				// Hack to draw out the position tags looking to be converted as SVG vector
				//
				for (var y = 0; y < len; ++y)
				{
					for (var x = 0; x < len; ++x)
					{
						if (IsTypeAgn(x, y, agnCenter, true))
						{
							if (matrix[x, y] != ByteEpt)
								matrix.set(x, y, ByteAgn);
							else
								matrix.set(x, y, BytePtc);
						}
						else if (IsTypePos(x, y, len, true))
						{
							if (matrix[x, y] != ByteEpt)
								matrix.set(x, y, BytePos);
							else
								matrix.set(x, y, BytePtc);
						}
						else if (IsTypeTmg(x, y, len))
						{
							if (matrix[x, y] != ByteEpt)
								matrix.set(x, y, ByteTmg);
							else
								matrix.set(x, y, BytePtc);
						}

						//
						// The higher level has difficulty finding alignment patterns
						// when aligned with corners, so completely enclose the white area
						// of the corner assignment blocks including one ring.
						//
						if (IsTypePos(x, y, len, false) && matrix[x, y] == ByteEpt)
							matrix.set(x, y, BytePtc);
					}
				}

				return matrix;
			}
			catch (WriterException ex)
			{
				Console.WriteLine(ex);
			}
			return null;
		}

		private static QRCode GetProtoQrCode(string contents, ErrorCorrectionLevel errorCorrectionLevel)
		{
			return ZXing.QrCode.Internal.Encoder.encode(contents, errorCorrectionLevel);
		}

		private static bool IsTypeAgn(int x, int y, int[] agnCenter, bool edgeOnly)
		{
			// Version 1 has no alignment patterns, so its center list is empty.
			if (agnCenter.Length == 0)
				return false;
			var last = agnCenter[agnCenter.Length - 1];
			foreach (var a in agnCenter)
			{
				foreach (var b in agnCenter)
				{
					// With edgeOnly, a pattern counts only if its row or column center is 6 or the
					// last center. Interior patterns, such as 22,22 when the centers are 6,22,38,
					// therefore stay dots. The three skipped pairs are positions that would
					// overlap a finder.
					if (!edgeOnly || a == 6 || b == 6 || a == last || b == last)
					{
						if ((a == 6 && b == 6) || (b == 6 && a == last) || (a == 6 && b == last))
							continue;
						if (x >= b - 2 && x <= b + 2 && y >= a - 2 && y <= a + 2)
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// The inner test covers the 7 by 7 finders, and the outer test adds the one-cell
		/// separator. For a 21-cell code, the top-right corner starts at x 14 for the inner test
		/// and at x 13 for the outer test.
		/// </summary>
		private static bool IsTypePos(int x, int y, int size, bool inner)
		{
			if (inner)
			{
				return (x < 7 && (y < 7 || y >= size - 7)
				        || (x >= size - 7 && y < 7));
			}
			return (x <= 7 && (y <= 7 || y >= size - 8)) || (x >= size - 8 && y <= 7);
		}

		private static bool IsTypeTmg(int x, int y, int size)
		{
			// Timing cells lie on row 6 or column 6 between the separators, from 8 to size minus
			// 9.
			return (y == 6 && x >= 8 && x < size - 8) || (x == 6 && y >= 8 && y < size - 8);
		}

		public void Dispose()
		{
			this.image?.Dispose();
			this.image = null;
			// Clearing through the property also resets init.
			ProfileImage = null;
			init = false;
		}
	}
}
