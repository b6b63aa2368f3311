/*
 * Prepares a health card token for QR rendering. SplitShcJws cuts the string into near-equal
 * chunks of at most 1191 characters, and NumericQRChunksToSegmentGroups turns each chunk, in
 * order, into one segment group. Both throw ArgumentException on empty input.
 */
using GarviRex.Common.Rendering.QR.Segmented;
using GarviRex.Forms.Features.HealthCard;
using System;
using System.Collections.Generic;
using System.Linq;
using ZXing.QrCode.Internal;

namespace GarviRex.Forms.Helpers
{
    public static class SmartHealthCardHelper
    {
        static readonly int shcMaxLength = 1191;

        public static IEnumerable<string> SplitShcJws(this String str)
        {
            if (string.IsNullOrEmpty(str))
            {
                throw new ArgumentException();
            }
            // Chunk count first, then an even size: 2401 characters give 3 chunks of size 801, and
            // the last chunk takes the remaining 799.
            var chunkCount = (int)Math.Ceiling((decimal)str.Length / shcMaxLength);
            var chunkSize = (int)Math.Ceiling((decimal)str.Length / chunkCount);
            var chunks = new List<string>();
            for (int i = 0; i < chunkCount; i++)
            {
                chunks.Add(i < chunkCount - 1 ? str.Substring(i * chunkSize, chunkSize) : str.Substring(i * chunkSize));
            }
            return chunks;
        }

        public static List<SegmentGroup> NumericQRChunksToSegmentGroups(IEnumerable<string> jwsChunks)
        {
            var chunks = jwsChunks.ToList();
            var segmentGroups = new List<SegmentGroup>();
            if (chunks.Count == 0)
            {
                throw new ArgumentException();
            }
            for (int i = 0; i < chunks.Count; i++)
            {
                var segments = new List<EncodeSegment>()
                {
                    new EncodeSegment
                    {
                        Value = "shc:/",
                        Mode = Mode.BYTE,
                    }
                };
                // The index part is added only when there are several chunks, for example "2/3/"
                // for the second of three.
                if (chunks.Count > 1)
                {
                    segments.Add(new EncodeSegment
                    {
                        Value = $"{i + 1}/{chunks.Count}/",
                        Mode = Mode.BYTE,
                    });
                }
                // QR numeric mode accepts only the digits 0-9, so each chunk must be a digit
                // string.
                segments.Add(new EncodeSegment
                {
                    Value = chunks[i],
                    Mode = Mode.NUMERIC,
                });
                segmentGroups.Add(
                    new SegmentGroup
                    {
                        Segments = segments
                    });
            }
            return segmentGroups;
        }
    }
}
