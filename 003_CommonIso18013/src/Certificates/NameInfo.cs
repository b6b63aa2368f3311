/*
 * Splits X.509 distinguished names into readable fields. SetData stores the full name string plus
 * common name, organization, state and country; ToString prints only the non-blank ones.
 * AllNameInfo pairs one NameInfo for the issuer with one for the subject. Both start empty and are
 * filled through the internal SetData.
 */
using System.Collections.Generic;
using System.Text;
using Org.BouncyCastle.Asn1.X509;

namespace Common.Iso18013.Certificates
{
    public class AllNameInfo
    {
        public NameInfo IssuerDetails { get; } = new NameInfo();

        public NameInfo SubjectDetails { get; } = new NameInfo();
    }

    public class NameInfo
    {
        public string Raw { get; private set; }

        public string CommonName { get; private set; }

        public string CountryName { get; private set; }

        public string StateOrProvinceName { get; private set; }

        public string Organization { get; private set; }

        /// <summary>
        /// Overwrites every field on each call, so a NameInfo reflects only the last name passed
        /// in.
        /// </summary>
        internal void SetData(X509Name info)
        {
            Raw = ((X509Name)info).ToString();

            CommonName = GetData(info, X509ObjectIdentifiers.CommonName);
            Organization = GetData(info, X509ObjectIdentifiers.Organization);
            StateOrProvinceName = GetData(info, X509ObjectIdentifiers.StateOrProvinceName);
            CountryName = GetData(info, X509ObjectIdentifiers.CountryName);
        }

        /// <summary>
        /// Writes one "Label: value" line per non-blank field, in the fixed order name,
        /// organization, state/province, country. If every field is blank, the result is an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();

            if (!string.IsNullOrWhiteSpace(CommonName))
            {
                sb.AppendLine("Name: " + CommonName);
            }

            if (!string.IsNullOrWhiteSpace(Organization))
            {
                sb.AppendLine("Organization: " + Organization);
            }

            if (!string.IsNullOrWhiteSpace(StateOrProvinceName))
            {
                sb.AppendLine("State/Province: " + StateOrProvinceName);
            }

            if (!string.IsNullOrWhiteSpace(CountryName))
            {
                sb.AppendLine("Country: " + CountryName);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Joins all non-blank values of the given attribute OID with ", ". For example, two CN
        /// values "A" and "B" give "A, B", and an absent attribute gives an empty string, not null.
        /// </summary>
        private string GetData(X509Name info, Org.BouncyCastle.Asn1.DerObjectIdentifier commonName)
        {
            var list = new List<string>();

            var values = info.GetValueList(commonName);
            foreach (var value in values)
            {
                var val = value?.ToString();
                if (!string.IsNullOrWhiteSpace(val))
                {
                    list.Add(val);
                }
            }

            return string.Join(", ", list);
        }
    }
}
