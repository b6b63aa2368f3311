/*
 * Wraps a DateTimeOffset that must sit exactly at midnight with a zero offset, so it carries only
 * a calendar date. It converts implicitly to and from DateTimeOffset and round-trips through
 * yyyy-MM-dd text.
 */
using System;
using System.Globalization;

namespace Common.Cbor
{
    public readonly struct Iso18013DateOnly
    {
        private readonly DateTimeOffset date;

        /// <summary>
        /// Throws if the hour, minute, second or millisecond is non-zero or the offset is not zero.
        /// The implicit conversion from DateTimeOffset runs this constructor too, so that
        /// conversion can throw.
        /// </summary>
        public Iso18013DateOnly(DateTimeOffset dateTimeOffset)
        {
            if (dateTimeOffset.Millisecond > 0 || dateTimeOffset.Second > 0 || dateTimeOffset.Minute > 0 || dateTimeOffset.Hour > 0)
            {
                throw new Exception("You cannot have a time component for a date only object");
            }

            if (dateTimeOffset.Offset != TimeSpan.Zero)
            {
                throw new Exception("You should not have a non zero offset for a date only object");
            }

            date = dateTimeOffset;
        }

        public DateTimeOffset Date => date;

        public static implicit operator DateTimeOffset(Iso18013DateOnly d) => d.Date;
        public static implicit operator Iso18013DateOnly(DateTimeOffset d) => new Iso18013DateOnly(d);
        public override string ToString() => date.ToString("yyyy-MM-dd");

        public static Iso18013DateOnly Parse(string value)
        {
            return new Iso18013DateOnly(DateTimeOffset.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal));
        }
    }
}
