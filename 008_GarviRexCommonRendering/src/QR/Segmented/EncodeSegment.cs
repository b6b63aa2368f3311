using ZXing.Common;
using ZXing.QrCode.Internal;

namespace GarviRex.Common.Rendering.QR.Segmented
{
	/// <summary>
	/// Segment data for equal to that of good QR codescanner to encode to generate the wallet address QR.
	/// </summary>
	public class EncodeSegment
	{
		/// <summary>
		/// Value included in the segment. 'BitsInSegment' cannot be changed directly with 'Value' changed.
		/// </summary>
		public string Value { get; set; }

		/// <summary>
		/// 'Mode' of this segment. 'BitsInSegment' cannot be changed directly with 'Mode' changed.
		/// </summary>
		public Mode Mode { get; set; }

		/// <summary>
		/// Bit string derived from a certain value and mode.
		/// </summary>
		public BitArray BitsInSegment { get; internal set; }
	}
}
