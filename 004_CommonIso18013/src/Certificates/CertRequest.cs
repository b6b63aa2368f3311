/*
 * Base for certificate requests, holding the curve (P256 by default) and a validity window whose
 * setters accept only UTC-kind dates.
 */
using System;
using System.Text;
using Common.Iso18013.Crypto;

namespace Common.Iso18013.Certificates
{
    public abstract class CertRequest
    {
        public KnownCurve Curve { get; set; } = KnownCurves.P256;

        private DateTime notBeforeUtc;

        public DateTime NotBeforeUtc
        {
            get => notBeforeUtc;
            // A Local or Unspecified value throws instead of being converted; the default DateTime
            // is Unspecified but never passes through this setter.
            set
            {
                if (value.Kind != DateTimeKind.Utc)
                {
                    throw new Exception("Make sure your dates are of UTC kind");
                }

                notBeforeUtc = value;
            }
        }

        private DateTime notAfterUtc;

        public DateTime NotAfterUtc
        {
            get => notAfterUtc;
            set
            {
                if (value.Kind != DateTimeKind.Utc)
                {
                    throw new Exception("Make sure your dates are of UTC kind");
                }

                notAfterUtc = value;
            }
        }
        
        /// <summary>
        /// Subclass parameters come first, then both dates in round-trip "O" format, then the
        /// curve.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(GetParameterDescription());
            sb.AppendLine($"NotBeforeUtc: {NotBeforeUtc:O}");
            sb.AppendLine($"NotAfterUtc: {NotAfterUtc:O}");
            sb.AppendLine($"Curve: {Curve}");
            return sb.ToString();
        }

        protected abstract String GetParameterDescription();
    }
}
