using System.Collections.Generic;
using GarviRex.Common.Rendering.QR.Segmented.Overrides;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace GarviRex.Common.Rendering.QR.Segmented
{
	/// <summary>
	/// Segmented QR code generator provides the function performs generating a QR code 
	/// with a large information amount due to segmentation.
	/// </summary>
	public static class SegmentedQRCodeHelper
	{
		/// <summary>
		/// Generates a QR code from multiple encoded segments.
		/// </summary>
		/// <param name="segments"></param>
		/// <returns></returns>
		public static QRCode GenerateQRCode(List<EncodeSegment> segments)
		{
			// Level L is the lowest error-correction level, leaving the most room for segment
			// data.
			return SegmentedQREncoder.encode(segments, ErrorCorrectionLevel.L, null);
		}
	}
}
