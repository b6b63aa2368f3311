/*
 * Encodes "shc:/" as a byte segment followed by a digit string as a numeric segment with
 * SegmentedQRCodeHelper, draws the QR matrix as a grayscale picture, decodes it with ZXing's
 * QRCodeReader and checks that the text read back is the two segments joined.
 */
using System.Collections.Generic;
using GarviRex.Common.Rendering.QR.Segmented;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using Xunit;

namespace GarviRex.Tests
{
    // A SMART Health Card is shown as one QR code of a byte segment and a numeric segment (008).
    public class HealthCardQrTests
    {
        [Fact]
        public void SegmentedCodeReadsBackAsTheJoinedText()
        {
            var numeric = "5676290952432060346029243740446031222959532654603460292540772804336028702864716745222809";
            var qr = SegmentedQRCodeHelper.GenerateQRCode(new List<EncodeSegment>
            {
                new EncodeSegment { Value = "shc:/", Mode = Mode.BYTE },
                new EncodeSegment { Value = numeric, Mode = Mode.NUMERIC },
            });

            var matrix = qr.AsQrBitMatrix(0, 0, 4);
            const int scale = 3;
            // Each module becomes a 3 by 3 block of pixels; x / scale maps a pixel back to its
            // module, so pixels 0 to 2 fall in module 0.
            int width = matrix.Width * scale, height = matrix.Height * scale;
            var pixels = new byte[width * height];
            for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                    pixels[y * width + x] = matrix[x / scale, y / scale] ? (byte) 0 : (byte) 255;
            var source = new RGBLuminanceSource(pixels, width, height, RGBLuminanceSource.BitmapFormat.Gray8);
            var result = new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)));

            Assert.Equal("shc:/" + numeric, result.Text);
        }
    }
}
