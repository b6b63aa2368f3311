/*
 * Writes AAMVA-style data element lines into a caller's StringBuilder, one line per call: the
 * three-letter DataCodeType name, the value, and a newline. Append gets the value from the license
 * contract through WriteCodeData, which formats each field and reports through dataFound whether
 * real data was present, so optional elements can be left out when there was none. AppendValue
 * writes a value the caller supplies instead. CompleteFile must come last: it turns the final
 * newline into a carriage return, so at least one line must already have been written.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Features.Aamva.DataCodes
{
    public class DataCodeFactory
    {
        /// <summary>
        /// Owned by the caller and only appended to, so every element written here lands in the
        /// caller's subfile in call order.
        /// </summary>
        private readonly StringBuilder subFile;
        private readonly LicenseRendererContract licenseInfo;

        public DataCodeFactory(StringBuilder subFile, LicenseRendererContract licenseInfo)
        {
            this.subFile = subFile;
            this.licenseInfo = licenseInfo;
        }

        public object Append(DataCodeType codeType, bool optional = false)
        {
            // Each line is built in a local builder first, so an optional line with no data can be
            // dropped whole instead of half-written.
            var sb = new StringBuilder();

            // The "G" format writes the enum member's name, for example "DAQ".
            sb.Append(codeType.ToString("G"));

            var dataFound = false;
            object returnValue;

            if (licenseInfo == null)
            {
                // With no license every element reads "UNAVL", and dataFound stays false, so
                // optional elements are left out.
                sb.Append("UNAVL");
                returnValue = null;
            }
            else
            {
                returnValue = WriteCodeData(sb, codeType, out dataFound);
            }

            sb.Append('\n');
            
            if (!optional || dataFound == true)
            {
                subFile.Append(sb);
            }

            // Null for most codes; for the three name codes, a bool telling whether truncation
            // shortened the name.
            return returnValue;
        }

        private object WriteCodeData(StringBuilder sw, DataCodeType codeType, out bool dataFound)
        {
            switch (codeType)
            {
                case DataCodeType.DAQ:

                    SafeWrite(sw, licenseInfo.DriversLicenseNumber, out dataFound);
                    return null;

                case DataCodeType.DCS:
                    var originalLastName = licenseInfo.LastName;
                    // NameTruncate is given a predicate that passes names of at most 40
                    // characters.
                    var lastName = originalLastName.NameTruncate(x => x.Length <= 40);
                    // A blank name writes an empty field instead of "UNAVL".
                    SafeWrite(sw, lastName, out dataFound, none: string.Empty);
                    // True only when a non-blank result is shorter than the original, meaning the
                    // name was cut.
                    return !string.IsNullOrWhiteSpace(lastName) && lastName.Length != originalLastName.Length;

                case DataCodeType.DAC:
                    var originalFirstName = licenseInfo.FirstName;
                    var firstName = originalFirstName.NameTruncate(x => x.Length <= 40);
                    SafeWrite(sw, firstName, out dataFound, none: string.Empty);
                    return !string.IsNullOrWhiteSpace(firstName) && firstName.Length != originalFirstName.Length;

                case DataCodeType.DAD:
                    var originalMiddleName = licenseInfo.MiddleName;
                    var middleName = originalMiddleName.NameTruncate(x => x.Length <= 40);
                    SafeWrite(sw, middleName, out dataFound, none: string.Empty);
                    return !string.IsNullOrWhiteSpace(middleName) && middleName.Length != originalMiddleName.Length;

                case DataCodeType.DCA:

                    SafeWrite(sw, licenseInfo.LicenseClass, out dataFound);
                    return null;

                case DataCodeType.DCB:

                    if (licenseInfo.LicenseRestrictions == null || licenseInfo.LicenseRestrictions.Count < 1)
                    {
                        SafeWrite(sw, "NONE", out dataFound);
                    }
                    else
                    {
                        // Up to six restriction codes are joined with no separator; codes "A" and
                        // "B" become "AB".
                        var licenseRestrictions = licenseInfo.LicenseRestrictions.Select(x => x.Code).Take(6);
                        var restrictions = string.Join(string.Empty, licenseRestrictions);
                        SafeWrite(sw, restrictions, out dataFound);
                    }
                    return null;

                case DataCodeType.DCD:

                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "NONE", out dataFound);
                    }
                    else
                    {
                        // A code is kept only when it is a substring of "HKLPXC"; at most five are
                        // joined with no separator.
                        var licenseEndorsements = licenseInfo.LicenseEndorsements.Where(x => "HKLPXC".Contains(x.Code)).Select(x => x.Code).Take(5);
                        var endoresments = string.Join(string.Empty, licenseEndorsements);
                        SafeWrite(sw, endoresments, out dataFound);
                    }
                    return null;

                case DataCodeType.DBD:

                    // The null-conditional lets a missing license document become "UNAVL" instead
                    // of throwing.
                    SafeWriteDate(sw, licenseInfo.LicenseDocument?.IssueDate, out dataFound);
                    return null;

                case DataCodeType.DBB:

                    SafeWriteDate(sw, licenseInfo.DateOfBirth, out dataFound);
                    return null;

                case DataCodeType.DBA:

                    var expireDate = licenseInfo?.LicenseDocument?.ExpirationDate;
                    SafeWriteDate(sw, expireDate, out dataFound);
                    return null;

                case DataCodeType.DBC:

                    // The comparison ignores case: "male" gives 1, "female" gives 2, and any other
                    // text, including null, gives 9.
                    if (string.Equals(licenseInfo.SexType, "male", StringComparison.InvariantCultureIgnoreCase))
                    {
                        SafeWrite(sw, "1", out dataFound);
                    }
                    else if (string.Equals(licenseInfo.SexType, "female", StringComparison.InvariantCultureIgnoreCase))
                    {
                        SafeWrite(sw, "2", out dataFound);
                    }
                    else
                    {
                        SafeWrite(sw, "9", out dataFound);
                    }
                    return null;

                case DataCodeType.DAU:

                    if (string.IsNullOrWhiteSpace(licenseInfo.Height))
                    {
                        SafeWrite(sw, "UNAVL", out dataFound);
                    }
                    else if (licenseInfo.Height.Length == 3)
                    {
                        SafeWrite(sw, licenseInfo.Height, out dataFound);
                        // The second write sets dataFound to true whatever the first write found.
                        SafeWrite(sw, " in", out dataFound);
                    }
                    else if (licenseInfo.Height.Length == 5)
                    {
                        // A five-character height is read as one feet digit at index 0 and two
                        // inch digits at index 2: "5'11"" gives 5 × 12 + 11 = 71, written as "071
                        // in". Non-digit characters in those places make int.Parse throw.
                        var feet = int.Parse(licenseInfo.Height.Substring(0, 1));
                        var inches = int.Parse(licenseInfo.Height.Substring(2, 2));
                        var heightInInches = feet * 12 + inches;

                        SafeWrite(sw, heightInInches.ToString("D3", NumberFormatInfo.InvariantInfo), out dataFound);
                        SafeWrite(sw, " in", out dataFound);
                    }
                    else
                    {
                        SafeWrite(sw, "UNAVL", out dataFound);
                    }
                    return null;

                case DataCodeType.DAY:

                    // Only a value of exactly three characters is written; null or any other
                    // length gives "UNAVL".
                    if (licenseInfo.EyeColor?.Length == 3)
                    {
                        SafeWrite(sw, licenseInfo.EyeColor, out dataFound);
                    }
                    else
                    {
                        SafeWrite(sw, "UNAVL", out dataFound);
                    }
                    return null;

                case DataCodeType.DAG:

                    // A blank address writes "NONE", with dataFound still false.
                    SafeWrite(sw, licenseInfo.AddressLine1, out dataFound, none: "NONE");
                    return null;

                case DataCodeType.DAI:

                    SafeWrite(sw, licenseInfo.City, out dataFound);
                    return null;

                case DataCodeType.DAJ:

                    // State, country and several later codes write fixed values that do not depend
                    // on the license contract.
                    SafeWrite(sw, "LA", out dataFound);
                    return null;

                case DataCodeType.DAK:

                    // Hyphens are removed and the field is right-padded with spaces to 11
                    // characters: "12345-6789" becomes "123456789" plus two spaces. A blank ZIP
                    // pads "UNAVL" the same way.
                    SafeWrite(sw, licenseInfo.ZipCode?.Replace("-", ""), out dataFound, padTo: 11);
                    return null;

                case DataCodeType.DCF:

                    SafeWrite(sw, "NONE", out dataFound);
                    return null;

                case DataCodeType.DCG:

                    SafeWrite(sw, "USA", out dataFound);
                    return null;

                case DataCodeType.DAH:

                    SafeWrite(sw, licenseInfo.AddressLine2, out dataFound, none: "NONE");
                    return null;

                case DataCodeType.DCU:

                    SafeWrite(sw, licenseInfo.Suffix, out dataFound, none: string.Empty);
                    return null;

                case DataCodeType.DCJ:

                    SafeWrite(sw, licenseInfo.AuditNumber, out dataFound);
                    return null;

                case DataCodeType.DCK:

                    SafeWrite(sw, "0070000000000000", out dataFound);
                    return null;

                case DataCodeType.DDA:

                    // RealID licenses write "F", all others "N".
                    SafeWrite(sw, licenseInfo.IsRealID ? "F" : "N", out dataFound);
                    return null;

                case DataCodeType.DDB:

                    SafeWrite(sw, "07122018", out dataFound);
                    return null;
                
                case DataCodeType.DDD:

                    SafeWrite(sw, licenseInfo.IsLimitedTerm ? "1" : "0", out dataFound);
                    return null;

                case DataCodeType.DAW:

                    SafeWrite(sw, licenseInfo.Weight, out dataFound);
                    return null;

                case DataCodeType.DDH:

                    // DateOfBirth is added to directly, so a default date plus 18 years still sits
                    // within 22 years of DateTime.MinValue and is written as "UNAVL".
                    var eighteenAge = licenseInfo.DateOfBirth.AddYears(18);
                    SafeWriteDate(sw, eighteenAge, out dataFound);
                    return null;

                case DataCodeType.DDJ:

                    var twentyOneAge = licenseInfo.DateOfBirth.AddYears(21);
                    SafeWriteDate(sw, twentyOneAge, out dataFound);
                    return null;

                case DataCodeType.DDK:

                    SafeWrite(sw, licenseInfo.IsOrganDonor ? "1" : "0", out dataFound);
                    return null;
                
                case DataCodeType.DDL:

                    SafeWrite(sw, licenseInfo.IsVeteran ? "1" : "0", out dataFound);
                    return null;

                case DataCodeType.ZLA:
                    SafeWrite(sw, licenseInfo.County, out dataFound);
                    return null;

                case DataCodeType.ZLB:
                    SafeWrite(sw, "0", out dataFound);
                    return null;

                case DataCodeType.ZLC:
                    if (licenseInfo.IsHardship)
                    {
                        SafeWrite(sw, "1", out dataFound);
                    }
                    else
                    {
                        SafeWrite(sw, "0", out dataFound);
                    }
                    return null;

                case DataCodeType.ZLD:
                    if (licenseInfo.IsHandicap)
                    {
                        SafeWrite(sw, "1", out dataFound);
                    }
                    else
                    {
                        // A non-handicap license writes an empty field with dataFound false, so an
                        // optional ZLD line is dropped.
                        SafeWrite(sw, "", out dataFound, none: "");
                    }
                    return null;

                case DataCodeType.ZLF:
                    if (licenseInfo.IsDuplicate)
                    {
                        SafeWrite(sw, "1", out dataFound);
                    }
                    else
                    {
                        SafeWrite(sw, "0", out dataFound);
                    }
                    return null;
                case DataCodeType.ZLG:
                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "", out dataFound, none: "");
                    }
                    else
                    {
                        // The filter keeps codes that appear as substrings of "W1W2W3W4W5", at
                        // most five, joined with no separator.
                        var licenseEndorsements = licenseInfo.LicenseEndorsements
                            .Where(x => "W1W2W3W4W5".Contains(x.Code))
                            .Select(x => x.Code)
                            .Take(5);
                        var endoresments = string.Join(string.Empty, licenseEndorsements);
                        SafeWrite(sw, endoresments, out dataFound, none: "");
                    }
                    return null;

                case DataCodeType.ZLH:
                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "", out dataFound, none: "");
                    }
                    else
                    {
                        var takeCount = 2;
                        // The same substring filter against "ME", with at most two codes kept.
                        var licenseEndorsements = licenseInfo.LicenseEndorsements
                            .Where(x => "ME".Contains(x.Code))
                            .Select(x => x.Code)
                            .Take(takeCount);
                        var endoresments = string.Join(string.Empty, licenseEndorsements);
                        SafeWrite(sw, endoresments, out dataFound, none: "");
                    }
                    return null;

                case DataCodeType.ZLI:
                    SafeWrite(sw, licenseInfo.LicenseDocument?.OfficeLocation, out dataFound);
                    return null;

                default:
                    // Any code without a case throws, so each new DataCodeType member needs its
                    // own branch here.
                    throw new Exception("Unknown code type: " + codeType.ToString());
            }
        }

        private static void SafeWriteDate(StringBuilder sw, DateTime? date, out bool dataFound)
        {
            if (date == null)
            {
                sw.Append("UNAVL");
                dataFound = false;
            }
            else if (date <= (DateTime.MinValue.AddYears(22)) || date >= (DateTime.MaxValue.AddYears(-22)))
            {
                sw.Append("UNAVL");
                dataFound = false;
            }
            else
            {
                dataFound = true;
                // Written as month, day and four-digit year with no separators.
                sw.Append(date.Value.ToString("MMddyyyy"));
            }
        }

        private static void SafeWrite(StringBuilder sw, string value, out bool dataFound, string none = null, int? padTo = 0)
        {
            string data;

            if (string.IsNullOrWhiteSpace(value))
            {
                dataFound = false;
                data = none ?? "UNAVL";
            }
            else
            {
                dataFound = true;
                data = value;
            }

            // padTo defaults to 0, and PadRight(0) changes nothing; PadRight never shortens, so a
            // longer value is written in full.
            if (padTo != null)
            {
                data = data.PadRight(padTo.Value, ' ');
            }

            sw.Append(data);
        }

        public void AppendValue(DataCodeType codeType, string value)
        {
            subFile.Append(codeType.ToString("G"));

            // There is no optional check here: the line is always written, with "UNAVL" for a
            // blank value.
            SafeWrite(subFile, value, out var dataFound, null, padTo: 0);

            subFile.Append('\n');
        }

        public void CompleteFile()
        {
            // The last character is assumed to be the newline of the final element; an empty
            // builder makes this index -1 and throws.
            subFile[subFile.Length - 1] = '\r';
        }
    }
}
