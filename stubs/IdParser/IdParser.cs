// Stand-in for the IdParser package: Barcode.Parse of the AAMVA DL/ID card design standard
// PDF417 text (header, subfile designators, data elements) into DriversLicense or
// IdentificationCard, with only the members the app reads.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace IdParser
{
    public enum Validation
    {
        Strict,
    }

    /// <summary>
    /// The six-digit issuer identification number of the header; other issuers keep their number.
    /// </summary>
    public enum IssuerIdentificationNumber
    {
        /// <summary>
        /// The IdParser package's enum names every AAMVA jurisdiction by its issuer number, but
        /// this stub names only this one, so any other issuer comes out of Parse as an unnamed
        /// numeric value.
        /// </summary>
        Dorneto = 636007,
    }

    public class Name
    {
        public string First { get; set; }
        public string Middle { get; set; }
        public string Last { get; set; }
        public string Suffix { get; set; }
    }

    public class IdentificationCard
    {
        public IssuerIdentificationNumber IssuerIdentificationNumber { get; set; }
        public string IdNumber { get; set; }
        public Name Name { get; set; }
        public DateTime DateOfBirth { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string AuditInformation { get; set; }
    }

    public class DriversLicense : IdentificationCard
    {
    }

    public static class Barcode
    {
        private const char ComplianceIndicator = '@';

        public static IdentificationCard Parse(string rawPdf417Input, Validation validationLevel)
        {
            if (string.IsNullOrEmpty(rawPdf417Input) || rawPdf417Input.Length < 21)
            {
                throw new ArgumentException("Input is too short to be an AAMVA barcode.", nameof(rawPdf417Input));
            }

            var input = rawPdf417Input;
            if (input[0] != ComplianceIndicator)
            {
                throw new ArgumentException("Missing compliance indicator.", nameof(rawPdf417Input));
            }

            // The header names its own separators in positions 1 to 3.
            var elementSeparator = input[1];
            var segmentTerminator = input[3];

            var fileType = input.Substring(4, 5);
            if (validationLevel == Validation.Strict && fileType != "ANSI " && fileType != "AAMVA")
            {
                throw new ArgumentException($"Unknown file type '{fileType}'.", nameof(rawPdf417Input));
            }

            var iin = input.Substring(9, 6);
            var version = ParseNumber(input.Substring(15, 2), "AAMVA version");

            // Version 1 has no jurisdiction version field.
            var position = version >= 2 ? 19 : 17;
            var entries = ParseNumber(input.Substring(position, 2), "number of entries");
            position += 2;
            var headerEnd = Math.Min(position + entries * 10, input.Length);

            string designator = null;
            Dictionary<string, string> elements = null;

            for (var i = 0; i < entries && position + 10 <= input.Length; i++, position += 10)
            {
                var type = input.Substring(position, 2);
                var offset = ParseNumber(input.Substring(position + 2, 4), "subfile offset");
                var length = ParseNumber(input.Substring(position + 6, 4), "subfile length");

                if (type != "DL" && type != "ID")
                {
                    continue;
                }

                designator = type;
                elements = ReadSubfile(input, type, offset, length, headerEnd, elementSeparator, segmentTerminator);
                break;
            }

            if (elements == null)
            {
                throw new ArgumentException("No DL or ID subfile found.", nameof(rawPdf417Input));
            }

            var card = designator == "DL" ? new DriversLicense() : new IdentificationCard();

            card.IssuerIdentificationNumber = (IssuerIdentificationNumber)ParseNumber(iin, "issuer identification number");
            card.IdNumber = Get(elements, "DAQ");
            card.AuditInformation = Get(elements, "DCJ");
            card.Name = ReadName(elements);

            // Canadian issuers and version 1 write CCYYMMDD, US issuers MMDDCCYY.
            var dateFormat = version == 1 || Get(elements, "DCG") == "CAN" ? "yyyyMMdd" : "MMddyyyy";
            card.DateOfBirth = ParseDate(Get(elements, "DBB"), dateFormat, "DBB");
            card.ExpirationDate = ParseDate(Get(elements, "DBA"), dateFormat, "DBA");

            return card;
        }

        /// <summary>
        /// The subfile starts with its designator; a header offset that misses it is looked up
        /// by the designator instead.
        /// </summary>
        private static Dictionary<string, string> ReadSubfile(string input, string type, int offset, int length, int headerEnd, char elementSeparator, char segmentTerminator)
        {
            if (offset < headerEnd || offset + 2 > input.Length || input.Substring(offset, 2) != type)
            {
                offset = input.IndexOf(type, headerEnd, StringComparison.Ordinal);
                if (offset < 0)
                {
                    throw new ArgumentException($"Subfile {type} not found.");
                }
                length = input.Length - offset;
            }

            length = Math.Min(length, input.Length - offset);
            var subfile = input.Substring(offset + 2, length - 2);

            var end = subfile.IndexOf(segmentTerminator);
            if (end >= 0)
            {
                subfile = subfile.Substring(0, end);
            }

            var elements = new Dictionary<string, string>();
            foreach (var element in subfile.Split(elementSeparator))
            {
                var line = element.Trim('\r', '\n');
                if (line.Length < 3)
                {
                    continue;
                }

                var code = line.Substring(0, 3);
                if (!elements.ContainsKey(code))
                {
                    elements[code] = line.Substring(3).Trim();
                }
            }

            return elements;
        }

        /// <summary>
        /// Family name DCS (DAB in version 1), first name DAC or the given names DCT of versions 2
        /// and 3, middle DAD, suffix DCU (DAE in version 1); DAA holds the whole name in version 1.
        /// </summary>
        private static Name ReadName(Dictionary<string, string> elements)
        {
            var name = new Name
            {
                Last = Get(elements, "DCS") ?? Get(elements, "DAB"),
                First = Get(elements, "DAC"),
                Middle = Get(elements, "DAD"),
                Suffix = Get(elements, "DCU") ?? Get(elements, "DAE"),
            };

            var givenNames = Get(elements, "DCT");
            if (name.First == null && givenNames != null)
            {
                var parts = givenNames.Split(new[] { ',', ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                name.First = parts.Length > 0 ? parts[0] : null;
                name.Middle ??= parts.Length > 1 ? parts[1].Trim(',', ' ') : null;
            }

            var fullName = Get(elements, "DAA");
            if (name.Last == null && fullName != null)
            {
                var parts = fullName.Split(',');
                name.Last = parts[0].Trim();
                name.First ??= parts.Length > 1 ? parts[1].Trim() : null;
                name.Middle ??= parts.Length > 2 ? parts[2].Trim() : null;
                name.Suffix ??= parts.Length > 3 ? parts[3].Trim() : null;
            }

            return name;
        }

        private static string Get(Dictionary<string, string> elements, string code)
        {
            return elements.TryGetValue(code, out var value) && value.Length > 0 ? value : null;
        }

        private static int ParseNumber(string value, string field)
        {
            if (!int.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out var number))
            {
                throw new FormatException($"Invalid {field} '{value}'.");
            }
            return number;
        }

        private static DateTime ParseDate(string value, string format, string code)
        {
            if (value == null || !DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date))
            {
                throw new FormatException($"Invalid date in {code}: '{value}'.");
            }
            return date;
        }
    }
}
