/*
 * Writes AAMVA data elements into a subfile StringBuilder that the caller owns. Each Append builds
 * one element, made of the code name, a value and an LF, through WriteCodeData. WriteCodeData maps
 * the code to a license field and formats it with SafeWrite or SafeWriteDate, which substitute
 * placeholders and report whether real data was present. Append uses that report to drop optional
 * elements that have no data. AppendValue writes caller-given values for codes that have no case,
 * and CompleteFile must run last to replace the final LF with CR.
 */
using GarviRex.Common.Extensions;
using GarviRex.Common.Features.Aamva;
using GarviRex.Common.Features.Licenses;
using System;
using System.Linq;
using System.Text;

namespace GarviRex.Common.Features.Aamva.DataCodes
{
    public class DataCodeFactory
    {
        /// <summary>
        /// The shared target of Append, AppendValue and CompleteFile, so one factory serves one
        /// subfile.
        /// </summary>
        private readonly StringBuilder subFile;
        private readonly LicenseRendererContract licenseInfo;

        public DataCodeFactory(StringBuilder subFile, LicenseRendererContract licenseInfo)
        {
            this.subFile = subFile;
            this.licenseInfo = licenseInfo;
        }

        /// <summary>
        /// The element is built in a scratch builder so that an optional element without data can
        /// be discarded whole. Returns what WriteCodeData returns: a truncation bool for DCS, DAC
        /// and DAD, and null for every other code.
        /// </summary>
        public object Append(DataCodeType codeType, bool optional = false)
        {
            object fieldData;
            var sb = new StringBuilder();
            // The "G" format writes the enum member name, such as DAQ, which serves as the element
            // identifier.
            sb.Append(codeType.ToString("G"));
            var dataFound = false;
            // Without license data every element gets UNAVL and dataFound stays false, so optional
            // elements are skipped.
            if (this.licenseInfo == null)
            {
                sb.Append(AamvaBarcodeContract.DataNotAvailableValue);
                fieldData = null;
            }
            else
            {
                fieldData = WriteCodeData(sb, codeType, out dataFound);
            }
            sb.Append(AamvaBarcodeContract.DataElementSeparator);
            // Mandatory elements are always written, with a placeholder when empty; optional ones
            // only when real data was found.
            if (!optional || dataFound)
            {
                subFile.Append(sb);
            }
            return fieldData;
        }

        /// <summary>
        /// dataFound tells whether a non-blank value was written rather than a placeholder. Codes
        /// without a case throw, including DDE, DDF and DDG, so those must go through AppendValue.
        /// </summary>
        private object WriteCodeData(StringBuilder sw, DataCodeType codeType, out bool dataFound)
        {
            switch (codeType)
            {
                // Standard File
                case DataCodeType.DAQ: // Driver's License Number
                    // Passing null as none makes a missing value write UNAVL.
                    SafeWrite(sw, licenseInfo.DriversLicenseNumber, out dataFound, null);
                    return null;
                case DataCodeType.DCS: // Customer Family Name

                    var dcsOrig = licenseInfo.LastName;
                    // The result is true only when the truncated name is non-blank and its length
                    // differs from the original; an unchanged name gives false. Passing
                    // string.Empty as none writes nothing for a blank name.
                    var dcs = dcsOrig.NameTruncate(x => x.Length <= 40);
                    SafeWrite(sw, dcs, out dataFound, string.Empty);
                    return !string.IsNullOrWhiteSpace(dcs) && dcs.Length != dcsOrig.Length;

                case DataCodeType.DAC: // Customer First Name

                    var dacOrig = licenseInfo.FirstName;
                    var dac = dacOrig.NameTruncate(x => x.Length <= 40);
                    SafeWrite(sw, dac, out dataFound, string.Empty);
                    return !string.IsNullOrWhiteSpace(dac) && dac.Length != dacOrig.Length;

                case DataCodeType.DAD: // Middle Name

                    var dadOrig = licenseInfo.MiddleName;
                    var dad = dadOrig.NameTruncate(x => x.Length <= 40);
                    SafeWrite(sw, dad, out dataFound, string.Empty);
                    return !string.IsNullOrWhiteSpace(dad) && dad.Length != dadOrig.Length;

                case DataCodeType.DCA: // Driver Class
                    SafeWrite(sw, licenseInfo.LicenseClass, out dataFound, null);
                    return null;

                case DataCodeType.DCB: // Restriction Codes
                    // No restrictions writes NONE. Otherwise the first six codes are joined with
                    // no separator, so codes B and C give BC.
                    if (licenseInfo.LicenseRestrictions == null || licenseInfo.LicenseRestrictions.Count < 1)
                    {
                        SafeWrite(sw, "NONE", out dataFound, null);
                    }
                    else
                    {
                        var codeListB = licenseInfo.LicenseRestrictions.Select(x => x.Code).Take(6);
                        var dataB = string.Join(string.Empty, codeListB);
                        SafeWrite(sw, dataB, out dataFound, null);
                    }
                    return null;

                case DataCodeType.DCD: // Endorsement Codes
                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "NONE", out dataFound, null);
                    }
                    else
                    {
                        // Contains is a substring test, so any code occurring inside this string
                        // is kept; at most five are joined.
                        var validCodes = "HKLPXC";
                        var codeListD = licenseInfo.LicenseEndorsements.Where(x => validCodes.Contains(x.Code)).Select(x => x.Code).Take(5);
                        var dataD = string.Join(string.Empty, codeListD);
                        SafeWrite(sw, dataD, out dataFound, null);
                    }
                    return null;

                case DataCodeType.DBD: // Document Issue Date
                    SafeWriteDate(sw, licenseInfo.LicenseDocument?.IssueDate, out dataFound);
                    return null;

                case DataCodeType.DBB: // DOB
                    SafeWriteDate(sw, licenseInfo.DateOfBirth, out dataFound);
                    return null;

                case DataCodeType.DBA: // Document Expiration Date
                    var expirationdate = licenseInfo?.LicenseDocument?.ExpirationDate;
                    SafeWriteDate(sw, expirationdate, out dataFound);
                    return null;

                case DataCodeType.DBC: // Sex
                    // The match ignores case: male writes 1, female writes 2, and anything else,
                    // null included, writes 9.
                    if (string.Equals(licenseInfo.SexType, "male", StringComparison.InvariantCultureIgnoreCase))
                    {
                        SafeWrite(sw, "1", out dataFound, null);
                    }
                    else if (string.Equals(licenseInfo.SexType, "female", StringComparison.InvariantCultureIgnoreCase))
                    {
                        SafeWrite(sw, "2", out dataFound, null);
                    }
                    else
                    {
                        SafeWrite(sw, "9", out dataFound, null);
                    }
                    return null;


                case DataCodeType.DAU: // Height (Inches)

                    // A blank height gives UNAVL and a 3-character height is taken as inches. A
                    // 5-character height is read as feet at index 0 and inches at indexes 2 and 3,
                    // so 5'10" gives 5*12+10 = 70, written as 070 in. Other lengths give UNAVL.
                    if (string.IsNullOrWhiteSpace(licenseInfo.Height))
                    {
                        SafeWrite(sw, AamvaBarcodeContract.DataNotAvailableValue, out dataFound, null);
                    }
                    else if (licenseInfo.Height.Length == 3)
                    {
                        SafeWrite(sw, licenseInfo.Height, out dataFound, null);
                        // This second call always sets dataFound true, since the unit text is not
                        // blank.
                        SafeWrite(sw, " in", out dataFound, null);
                    }
                    else if (licenseInfo.Height.Length == 5)
                    {
                        var numFeetPart = int.Parse(licenseInfo.Height.Substring(0, 1)); // 0-based
                        var numInchesPart = int.Parse(licenseInfo.Height.Substring(2, 2)); // 0-based
                        int totalInches = (numFeetPart * 12) + numInchesPart;
                        SafeWrite(sw, totalInches.ToString("D3", System.Globalization.NumberFormatInfo.InvariantInfo), out dataFound, null);
                        SafeWrite(sw, " in", out dataFound, null);
                    }
                    else
                    {
                        SafeWrite(sw, AamvaBarcodeContract.DataNotAvailableValue, out dataFound, null);
                    }
                    
                    return null;

                case DataCodeType.DAY: // Eye Color
                    if (licenseInfo.EyeColor?.Length == 3)
                    {
                        SafeWrite(sw, licenseInfo.EyeColor, out dataFound, null);
                    }
                    else
                    {
                        // Must be ISO 3 character
                        SafeWrite(sw, AamvaBarcodeContract.DataNotAvailableValue, out dataFound, null);
                    }
                    return null;

                case DataCodeType.DAG: // Customer Address (Street 1)
                    // A blank street writes NONE instead of UNAVL.
                    SafeWrite(sw, licenseInfo.AddressLine1, out dataFound, none: "NONE");
                    return null;

                case DataCodeType.DAI: // Customer Address (City)
                    SafeWrite(sw, licenseInfo.City, out dataFound, null);
                    return null;

                case DataCodeType.DAJ: // Customer Address (Jurisdiction Code)
                    SafeWrite(sw, "LA", out dataFound, null);
                    return null;

                case DataCodeType.DAK: // Postal Code (without + 4)
                    // Hyphens are removed and the value is padded with spaces to 11 characters, so
                    // 70112 gains six trailing spaces; longer values are not cut. A missing zip
                    // writes UNAVL padded the same way.
                    SafeWrite(sw, licenseInfo.ZipCode?.Replace("-", ""), out dataFound, null, 11);
                    return null;

                case DataCodeType.DCF: // Document Discriminator
                    SafeWrite(sw, "NONE", out dataFound, null);
                    return null;

                case DataCodeType.DCG: // Country Identification
                    SafeWrite(sw, "USA", out dataFound, null);
                    return null;

                case DataCodeType.DAH: // Customer Address (Street 2)
                    // A blank line writes NONE but reports no data, and AddStandardFile marks DAH
                    // optional, so the element is dropped.
                    SafeWrite(sw, licenseInfo.AddressLine2, out dataFound, none: "NONE");
                    return null;

                case DataCodeType.DCU: // Name Suffix
                    // An empty suffix writes nothing and reports no data, so the optional DCU
                    // element is omitted.
                    SafeWrite(sw, licenseInfo.Suffix, out dataFound, string.Empty);
                    return null;

                case DataCodeType.DCJ: // Audit Code
                    SafeWrite(sw, licenseInfo.AuditNumber, out dataFound, null);
                    return null;

                case DataCodeType.DCK: // Inventory Code
                    SafeWrite(sw, "0070000000000000", out dataFound, null);
                    return null;

                case DataCodeType.DDA: // Compliance Type
                    
                    // Writes F for IsRealID and N otherwise. The value is never blank, so this
                    // optional element is always emitted, like DCK and DDB.
                    SafeWrite(sw, licenseInfo.IsRealID ? "F" : "N", out dataFound, null);
                    return null;

                case DataCodeType.DDB: // card revised date
                    SafeWrite(sw, "07122018", out dataFound, null);
                    return null;

                case DataCodeType.DDD: // limited term
                    // AddStandardFile calls this only when IsLimitedTerm is true, so 1 is what it
                    // writes.
                    SafeWrite(sw, licenseInfo.IsLimitedTerm ? "1" : "0", out dataFound, null);
                    return null;

                case DataCodeType.DAW: // Weight (lbs)
                    SafeWrite(sw, licenseInfo.Weight, out dataFound, null);
                    return null;

                case DataCodeType.DDH:
                    {
                        // The date the holder turns 18, written by SafeWriteDate; DDJ below does
                        // the same for 21.
                        var dobPlus18 = licenseInfo.DateOfBirth.AddYears(18);
                        SafeWriteDate(sw, dobPlus18, out dataFound);
                    }
                    return null;

                case DataCodeType.DDJ:
                    {
                        var dobPlus21 = licenseInfo.DateOfBirth.AddYears(21);
                        SafeWriteDate(sw, dobPlus21, out dataFound);
                    }
                    return null;

                case DataCodeType.DDK: // Organ donor
                    SafeWrite(sw, licenseInfo.IsOrganDonor ? "1" : "0", out dataFound, null);
                    return null;

                case DataCodeType.DDL: // Customer Veteran Indicator
                    SafeWrite(sw, licenseInfo.IsVeteran ? "1" : "0", out dataFound, null);
                    return null;



                // Dorneto File
                case DataCodeType.ZLA: // issuing county
                    SafeWrite(sw, licenseInfo.County, out dataFound, null);
                    return null;

                case DataCodeType.ZLB: // Type of permit
                    SafeWrite(sw, "0", out dataFound, null);
                    return null;
                case DataCodeType.ZLC: // Hardship
                    if (licenseInfo.IsHardship)
                    {
                        SafeWrite(sw, "1", out dataFound, null);
                    }
                    else
                    {
                        SafeWrite(sw, "0", out dataFound, null);
                    }
                    return null;
                case DataCodeType.ZLD: // Handicap Permit
                    if (licenseInfo.IsHandicap)
                    {
                        SafeWrite(sw, "1", out dataFound, null);
                    }
                    else
                    {
                        // When not handicapped an empty value is written. ZLD is not optional in
                        // AddLousianaFile, so the bare code still appears.
                        SafeWrite(sw, "" /* optional */, out dataFound, "");
                    }
                    return null;
                case DataCodeType.ZLF: // license is a duplicate
                    if (licenseInfo.IsDuplicate)
                    {
                        SafeWrite(sw, "1", out dataFound, null); // is a duplicate
                    }
                    else
                    {
                        SafeWrite(sw, "0", out dataFound, null); // not a duplicate
                    }
                    return null;
                case DataCodeType.ZLG: // Restriction Endorsement Codes
                    // An empty list writes an empty value. Otherwise only codes found inside
                    // W1W2W3W4W5 are kept, up to five, and if none match the value is also empty.
                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "" /* is mandatory but optional somehow */, out dataFound, "");
                    }
                    else
                    {
                        var validCodes = "W1W2W3W4W5";
                        var codeListD = licenseInfo.LicenseEndorsements.Where(x => validCodes.Contains(x.Code)).Select(x => x.Code).Take(5);
                        var dataD = string.Join(string.Empty, codeListD);
                        SafeWrite(sw, dataD, out dataFound, "");
                    }
                    return null;
                case DataCodeType.ZLH: // Vehicle Classification Data
                    // Same pattern, with ME as the allowed string and at most two codes.
                    if (licenseInfo.LicenseEndorsements == null || licenseInfo.LicenseEndorsements.Count < 1)
                    {
                        SafeWrite(sw, "" /* is mandatory but optional somehow */, out dataFound, "");
                    }
                    else
                    {
                        var validCodes = "ME";
                        var codeListD = licenseInfo.LicenseEndorsements.Where(x => validCodes.Contains(x.Code)).Select(x => x.Code).Take(2);
                        var dataD = string.Join(string.Empty, codeListD);
                        SafeWrite(sw, dataD, out dataFound, "");
                    }
                    return null;

                case DataCodeType.ZLI: // Office Issuing Document
                    SafeWrite(sw, licenseInfo.LicenseDocument?.OfficeLocation, out dataFound, null);
                    return null;

                default:
                    // Reached for DDE, DDF and DDG, which have no case here.
                    throw new Exception("Unknown code type: " + codeType);
            }
        }

        /// <summary>
        /// Null, or any date within 22 years of DateTime's minimum or maximum, counts as absent, so
        /// an unset default(DateTime) writes UNAVL. Otherwise it writes month, day and four-digit
        /// year with no separators, eight characters in all.
        /// </summary>
        private static void SafeWriteDate(StringBuilder sw, DateTime? date, out bool dataFound)
        {
            if (date == null || date <= DateTime.MinValue.AddYears(22) || date >= DateTime.MaxValue.AddYears(-22))
            {
                sw.Append(AamvaBarcodeContract.DataNotAvailableValue);
                dataFound = false;
            }
            else
            {
                sw.Append(((DateTime)date).ToString("MMddyyyy"));
                dataFound = true;
            }
        }

        /// <summary>
        /// A blank or whitespace value writes none, or UNAVL when none is null, and sets dataFound
        /// false. padTo defaults to 0, which leaves the text unchanged, so only callers that pass a
        /// width get right-padding with spaces.
        /// </summary>
        private static void SafeWrite(StringBuilder sw, string value, out bool dataFound, string none = null, int? padTo = 0)
        {
            string val = null;
            if (string.IsNullOrWhiteSpace(value))
            {
                dataFound = false;
                val = none ?? AamvaBarcodeContract.DataNotAvailableValue;
            }
            else
            {
                dataFound = true;
                val = value;
            }

            if (padTo != null)
            {
                val = val.PadRight((int)padTo, ' ');
            }
            sw.Append(val);
        }

        /// <summary>
        /// Writes the code, value and LF straight into the subfile with no optional check. none is
        /// not passed, so a blank value becomes UNAVL.
        /// </summary>
        public void AppendValue(DataCodeType codeType, string value)
        {
            subFile.Append(codeType.ToString("G"));
            SafeWrite(subFile, value, out _);
            subFile.Append(AamvaBarcodeContract.DataElementSeparator);
        }

        /// <summary>
        /// Needs at least one character present, which each subfile header provides. Call it once,
        /// after the last element.
        /// </summary>
        public void CompleteFile()
        {
            // Last datum gets a termination character instead of element separator
            subFile[subFile.Length - 1] = AamvaBarcodeContract.SegmentTerminator;
        }
    }

    /// <summary>
    /// Member names are written verbatim as element identifiers, and the output order comes from
    /// the call order, not from the order declared here.
    /// </summary>
    public enum DataCodeType
    {
        DAQ,
        /// <summary>	
        /// 2.5 Mandatory truncation flag for the last name(s)	
        /// </summary>	
        DDE,
        DCS,
        /// <summary>	
        /// Mandatory truncation flag for the first name if name is truncated
        /// </summary>	
        DDF,
        DAC,
        DDG,
        DAD,
        DCA,
        DCB,
        DCD,
        DBD,
        DBB,
        DBA,
        DBC,
        DAU,
        DAY,
        DAG,
        DAI,
        DAJ,
        DAK,
        DCF,
        DCG,
        DAH,
        DCU,
        DCJ,
        DCK,
        DDA,
        DDB,
        DDD,
        DAW,
        DDH,
        DDJ,
        DDK,
        DDL,
        ZLA,
        ZLB,
        ZLC,
        ZLD,
        ZLF,
        ZLG,
        ZLH,
        ZLI
    }
}
