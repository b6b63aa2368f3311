using System;
using System.Collections.Generic;
using System.Text;
using ZXing;
using ZXing.Common;
using ZXing.Common.ReedSolomon;
using ZXing.QrCode.Internal;

namespace GarviRex.Common.Rendering.QR.Segmented.Overrides
{
	/// <summary>
	/// QR encoder that writes several segments, each in its own mode, into one symbol. It follows
	/// the steps of ZXing's Encoder, whose per-step helpers are not public.
	/// </summary>
	public static class SegmentedQREncoder
	{
		private const string AlphanumericTable = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ $%*+-./:";

		/// <summary>
		/// Encodes the segments in order with the smallest version that holds them and sets each
		/// segment's BitsInSegment. Byte segments use ISO-8859-1 unless the CHARACTER_SET hint
		/// names another encoding.
		/// </summary>
		public static QRCode encode(List<EncodeSegment> segments, ErrorCorrectionLevel ecLevel, IDictionary<EncodeHintType, object> hints)
		{
			var encoding = Encoding.GetEncoding("ISO-8859-1");
			if (hints != null && hints.TryGetValue(EncodeHintType.CHARACTER_SET, out var characterSet) && characterSet != null)
				encoding = Encoding.GetEncoding(characterSet.ToString());

			var counts = new int[segments.Count];
			for (var i = 0; i < segments.Count; i++)
			{
				segments[i].BitsInSegment = GetSegmentBits(segments[i], encoding, out counts[i]);
			}

			var version = ChooseVersion(segments, counts, ecLevel);
			var numDataBytes = version.TotalCodewords - version.getECBlocksForLevel(ecLevel).TotalECCodewords;

			var dataBits = new BitArray();
			for (var i = 0; i < segments.Count; i++)
			{
				dataBits.appendBits(segments[i].Mode.Bits, 4);
				dataBits.appendBits(counts[i], segments[i].Mode.getCharacterCountBits(version));
				dataBits.appendBitArray(segments[i].BitsInSegment);
			}
			TerminateBits(numDataBytes, dataBits);

			var finalBits = InterleaveWithECBytes(dataBits, version, ecLevel, numDataBytes);

			// Every mask is tried and the one with the lowest penalty is kept.
			var dimension = version.DimensionForVersion;
			ByteMatrix bestMatrix = null;
			var bestMaskPattern = -1;
			var minPenalty = int.MaxValue;
			for (var maskPattern = 0; maskPattern < QRCode.NUM_MASK_PATTERNS; maskPattern++)
			{
				var matrix = new ByteMatrix(dimension, dimension);
				MatrixUtil.buildMatrix(finalBits, ecLevel, version, maskPattern, matrix);
				var penalty = MaskUtil.applyMaskPenaltyRule1(matrix) + MaskUtil.applyMaskPenaltyRule2(matrix)
					+ MaskUtil.applyMaskPenaltyRule3(matrix) + MaskUtil.applyMaskPenaltyRule4(matrix);
				if (penalty < minPenalty)
				{
					minPenalty = penalty;
					bestMaskPattern = maskPattern;
					bestMatrix = matrix;
				}
			}

			return new QRCode
			{
				ECLevel = ecLevel,
				Version = version,
				MaskPattern = bestMaskPattern,
				Matrix = bestMatrix,
			};
		}

		/// <summary>
		/// Data bits of one segment without its mode and length header; count is the character
		/// count the header carries (bytes for byte mode).
		/// </summary>
		private static BitArray GetSegmentBits(EncodeSegment segment, Encoding encoding, out int count)
		{
			var bits = new BitArray();
			var value = segment.Value ?? string.Empty;
			count = value.Length;
			switch (segment.Mode.Name)
			{
				case Mode.Names.NUMERIC:
					// Three digits go in 10 bits, a trailing two in 7 and a trailing one in 4.
					for (var i = 0; i < value.Length; i += 3)
					{
						var length = Math.Min(3, value.Length - i);
						var group = 0;
						for (var j = i; j < i + length; j++)
						{
							if (value[j] < '0' || value[j] > '9')
								throw new WriterException("Non-digit in numeric segment: " + value[j]);
							group = group * 10 + (value[j] - '0');
						}
						bits.appendBits(group, length * 3 + 1);
					}
					break;

				case Mode.Names.ALPHANUMERIC:
					// Two characters go in 11 bits and a trailing one in 6.
					for (var i = 0; i < value.Length; i += 2)
					{
						var first = AlphanumericCode(value[i]);
						if (i + 1 < value.Length)
							bits.appendBits(first * 45 + AlphanumericCode(value[i + 1]), 11);
						else
							bits.appendBits(first, 6);
					}
					break;

				case Mode.Names.BYTE:
					var bytes = encoding.GetBytes(value);
					count = bytes.Length;
					foreach (var b in bytes)
					{
						bits.appendBits(b, 8);
					}
					break;

				default:
					throw new WriterException("Unsupported segment mode: " + segment.Mode);
			}
			return bits;
		}

		private static int AlphanumericCode(char c)
		{
			var code = AlphanumericTable.IndexOf(c);
			if (code < 0)
				throw new WriterException("Character not allowed in alphanumeric segment: " + c);
			return code;
		}

		/// <summary>
		/// The header size depends on the version, so each version is tried from the smallest.
		/// </summary>
		private static ZXing.QrCode.Internal.Version ChooseVersion(List<EncodeSegment> segments, int[] counts, ErrorCorrectionLevel ecLevel)
		{
			for (var versionNumber = 1; versionNumber <= 40; versionNumber++)
			{
				var version = ZXing.QrCode.Internal.Version.getVersionForNumber(versionNumber);
				var numBits = 0;
				var countsFit = true;
				for (var i = 0; i < segments.Count; i++)
				{
					var countBits = segments[i].Mode.getCharacterCountBits(version);
					countsFit &= counts[i] < (1 << countBits);
					numBits += 4 + countBits + segments[i].BitsInSegment.Size;
				}
				var numDataBytes = version.TotalCodewords - version.getECBlocksForLevel(ecLevel).TotalECCodewords;
				if (countsFit && (numBits + 7) / 8 <= numDataBytes)
					return version;
			}
			throw new WriterException("Data too big");
		}

		/// <summary>
		/// Adds the terminator (up to four zero bits), pads to a byte and fills the remaining data
		/// bytes with alternating 0xEC and 0x11.
		/// </summary>
		private static void TerminateBits(int numDataBytes, BitArray bits)
		{
			var capacity = numDataBytes * 8;
			for (var i = 0; i < 4 && bits.Size < capacity; i++)
			{
				bits.appendBit(false);
			}
			var numBitsInLastByte = bits.Size & 0x07;
			if (numBitsInLastByte > 0)
			{
				for (var i = numBitsInLastByte; i < 8; i++)
				{
					bits.appendBit(false);
				}
			}
			var numPaddingBytes = numDataBytes - bits.SizeInBytes;
			for (var i = 0; i < numPaddingBytes; i++)
			{
				bits.appendBits((i & 0x01) == 0 ? 0xEC : 0x11, 8);
			}
		}

		/// <summary>
		/// Splits the data bytes into the version's blocks, adds Reed-Solomon bytes to each and
		/// interleaves first the data bytes, then the error-correction bytes, block by block.
		/// </summary>
		private static BitArray InterleaveWithECBytes(BitArray bits, ZXing.QrCode.Internal.Version version, ErrorCorrectionLevel ecLevel, int numDataBytes)
		{
			var ecBlocks = version.getECBlocksForLevel(ecLevel);
			var numEcBytes = ecBlocks.ECCodewordsPerBlock;
			var dataBytes = new byte[numDataBytes];
			bits.toBytes(0, dataBytes, 0, numDataBytes);

			var encoder = new ReedSolomonEncoder(GenericGF.QR_CODE_FIELD_256);
			var dataBlocks = new List<int[]>();
			var ecBlocksBytes = new List<int[]>();
			var offset = 0;
			var maxDataBytes = 0;
			foreach (var ecb in ecBlocks.getECBlocks())
			{
				for (var i = 0; i < ecb.Count; i++)
				{
					var block = new int[ecb.DataCodewords + numEcBytes];
					for (var j = 0; j < ecb.DataCodewords; j++)
					{
						block[j] = dataBytes[offset + j];
					}
					offset += ecb.DataCodewords;
					encoder.encode(block, numEcBytes);

					dataBlocks.Add(block[..ecb.DataCodewords]);
					ecBlocksBytes.Add(block[ecb.DataCodewords..]);
					maxDataBytes = Math.Max(maxDataBytes, ecb.DataCodewords);
				}
			}

			var result = new BitArray();
			for (var i = 0; i < maxDataBytes; i++)
			{
				foreach (var block in dataBlocks)
				{
					if (i < block.Length)
						result.appendBits(block[i], 8);
				}
			}
			for (var i = 0; i < numEcBytes; i++)
			{
				foreach (var block in ecBlocksBytes)
				{
					result.appendBits(block[i], 8);
				}
			}
			return result;
		}
	}
}
