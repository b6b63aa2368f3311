/*
 * Assembles an AAMVA barcode payload for one license from three parts: a header, a standard DL
 * subfile and a ZL jurisdiction subfile. BuildAamvaString first fills each subfile through a
 * DataCodeFactory. It then has ComputeHeader measure the finished subfiles to write a directory of
 * their offsets and lengths, so the subfiles must be complete before the header is built. The
 * order of the factory calls in AddStandardFile and AddLousianaFile is the order of the elements
 * in the output. LicenseInfo supplies every value and must be set first.
 */
using GarviRex.Common.Features.Aamva.DataCodes;
using GarviRex.Common.Features.Licenses;
using System;
using System.Linq;
using System.Text;

namespace GarviRex.Common.Features.Aamva
{
    public class AamvaBarcodeContract
    {
        // AAMVA Card Design Standards (Revised 7/2009) - 4.10 AAMVA DL/ID Card Design Standard (2006)

        // Compliance
        public const char ComplianceIndicator = '@'; // '@' for 1D & PDF-417
        public const char DataElementSeparator = '\n'; // ANSI LF
        public const char RecordSeparator = '\u001e'; // ANSI RS
        public const char SegmentTerminator = '\r'; // ANSI CR

        // File Structure
        public const string FileTypeHeader = "ANSI ";
        public const string IssuingAuthority = "636007";
        public const string AamvaVersionNumber = "08";
        public const string JurisdictionVersionNumber = "00";
        public const string StandardSubfileHeader = "DL";
        public const string JurisdictionSubfileHeader = "ZL";
        public const string DataNotAvailableValue = "UNAVL";
        /// <summary>
        /// Handed to each DataCodeFactory, and AddStandardFile also reads its flags and dates
        /// directly.
        /// </summary>
        public LicenseRendererContract LicenseInfo { get; set; }

        /// <summary>
        /// The subfile header goes first because ComputeHeader reads the first two characters as
        /// the subfile type. The elements follow in call order, and CompleteFile closes the
        /// segment.
        /// </summary>
        private void AddLousianaFile(StringBuilder lousianaSubFile)
        {
            lousianaSubFile.Append(JurisdictionSubfileHeader);
            var df = new DataCodeFactory(lousianaSubFile, this.LicenseInfo);

            df.Append(DataCodeType.ZLA);
            df.Append(DataCodeType.ZLB);
            df.Append(DataCodeType.ZLC);
            df.Append(DataCodeType.ZLD);
            df.Append(DataCodeType.ZLF);
            df.Append(DataCodeType.ZLG);
            df.Append(DataCodeType.ZLH);
            df.Append(DataCodeType.ZLI);
            
            df.CompleteFile();
        }

        private void AddStandardFile(StringBuilder standardSubFile)
        {
            standardSubFile.Append(StandardSubfileHeader);
            var df = new DataCodeFactory(standardSubFile, this.LicenseInfo);

            df.Append(DataCodeType.DAQ); // required
            // Append returns a bool only for the name codes. It is true when the name was
            // shortened, which makes the following flag T rather than U.
            var dcsFound = (bool)df.Append(DataCodeType.DCS); // required
            df.AppendValue(DataCodeType.DDE, dcsFound ? "T" : "U"); // required if DCS is used (can be absent for mandatory truncations)
            var dacFound = (bool)df.Append(DataCodeType.DAC); // required
            df.AppendValue(DataCodeType.DDF, dacFound ? "T" : "U"); // required if DAC is used (can be absent for mandatory truncations)
            var dadFound = (bool)df.Append(DataCodeType.DAD); // optional (required here)
            df.AppendValue(DataCodeType.DDG, dadFound ? "T" : "U"); // required if DAD is used (can be absent for mandatory truncations)
            df.Append(DataCodeType.DCA); // required
            df.Append(DataCodeType.DCB); // required
            df.Append(DataCodeType.DCD); // required
            df.Append(DataCodeType.DBD); // required
            df.Append(DataCodeType.DBB); // required
            df.Append(DataCodeType.DBA); // required
            df.Append(DataCodeType.DBC); // required
            df.Append(DataCodeType.DAU); // required
            df.Append(DataCodeType.DAY); // required
            df.Append(DataCodeType.DAG); // required
            df.Append(DataCodeType.DAI); // required
            df.Append(DataCodeType.DAJ); // required
            df.Append(DataCodeType.DAK); // required
            df.Append(DataCodeType.DCF); // required
            df.Append(DataCodeType.DCG); // required
            // With optional set, a blank value drops the whole element instead of writing a
            // placeholder.
            df.Append(DataCodeType.DAH, optional: true); // optional (required here)
            df.Append(DataCodeType.DCU, optional: true); // optional (required here)

            df.Append(DataCodeType.DCJ, optional: true); // optional (required here)
            df.Append(DataCodeType.DCK, optional: true); // optional (required here)

            df.Append(DataCodeType.DDA, optional: true); // optional (required here)
            df.Append(DataCodeType.DDB, optional: true); // optional (required here)
            if (LicenseInfo.IsLimitedTerm)
            {
                // data on how long the license is good for
                df.Append(DataCodeType.DDD); // optional (required only if limited term)
            }
            df.Append(DataCodeType.DAW, optional: true); // optional (required here)

            // Despite its name, dob holds the issue date, or the current time when there is no
            // document. The age-based elements below are decided against it.
            var dob = LicenseInfo.LicenseDocument?.IssueDate ?? DateTime.Now;
            var dob18 = LicenseInfo.DateOfBirth.AddYears(18);
            var dob21 = LicenseInfo.DateOfBirth.AddYears(21);
            // DDH and DDJ are written only when the holder had not yet reached 18 or 21 on that
            // date; someone aged 19 at issue gets DDJ but not DDH.
            if (dob18 > dob)
            {
                df.Append(DataCodeType.DDH, optional: true); // optional (required here)
            }
            if (dob21 > dob)
            {
                df.Append(DataCodeType.DDJ, optional: true); // optional (required here)
            }

            // DDK and DDL are reached only when their flag is true, so WriteCodeData writes 1 for
            // them here.
            if (LicenseInfo.IsOrganDonor)
            {
                df.Append(DataCodeType.DDK); // optional (required only if applicable)
            }
            if (LicenseInfo.IsVeteran)
            {
                df.Append(DataCodeType.DDL); // optional (required only if applicable)
            }
            // Turns the trailing LF of the last element into CR, so it must come after every
            // append.
            df.CompleteFile();
        }

        public string BuildAamvaString()
        {
            var standardSubFile = new StringBuilder();
            AddStandardFile(standardSubFile);

            var lousianaSubFile = new StringBuilder();
            AddLousianaFile(lousianaSubFile);

            // The header is built last because its directory needs each subfile's final length.
            var headerRecord = new StringBuilder();
            ComputeHeader(headerRecord, standardSubFile, lousianaSubFile);

            var aamvaLength = standardSubFile.Length + lousianaSubFile.Length + headerRecord.Length;
            // Capacity and maximum capacity both equal the summed length, so an overrun throws
            // during Append, and the check below catches a short result.
            var result = new StringBuilder(aamvaLength, aamvaLength);
            result.Append(headerRecord);
            result.Append(standardSubFile);
            result.Append(lousianaSubFile);

            if (result.Length != aamvaLength) throw new Exception("Invalid AAMVA result");

            return result.ToString();
        }

        /// <summary>
        /// Writes the compliance indicator, LF, RS, CR, file type, issuer number, both version
        /// numbers and a two-digit entry count. It then adds one 10-character directory entry per
        /// subfile: a 2-character type, a 4-digit offset and a 4-digit length.
        /// </summary>
        private static void ComputeHeader(StringBuilder headerRecord, params StringBuilder[] subFiles)
        {
            headerRecord.Append(ComplianceIndicator);
            headerRecord.Append(DataElementSeparator);
            headerRecord.Append(RecordSeparator); // ANSI RS - 0x1E
            headerRecord.Append(SegmentTerminator);
            headerRecord.Append(FileTypeHeader);
            headerRecord.Append(IssuingAuthority);
            headerRecord.Append(AamvaVersionNumber);
            headerRecord.Append(JurisdictionVersionNumber);
            var numSubFiles = subFiles.Length;
            headerRecord.Append(numSubFiles.ToString("D2", System.Globalization.NumberFormatInfo.InvariantInfo));
            // The fixed part is 21 characters, plus 10 per entry, which gives the offset of the
            // first subfile. With two subfiles that is 41, so a 300-character DL subfile gets
            // offset 0041 and ZL gets 0341.
            var accumulatedLength = headerRecord.Length + subFiles.Length * 10;
            for (var i = 0; i < numSubFiles; i++)
            {
                var sf = subFiles[i];
                // The type is the subfile's first two characters, so each subfile must begin with
                // its header.
                var sfType = $"{sf[0]}{sf[1]}";
                var sfOffset = accumulatedLength;
                var sfLength = sf.Length;
                accumulatedLength += sfLength;

                headerRecord.Append(sfType);
                headerRecord.Append(sfOffset.ToString("D4", System.Globalization.NumberFormatInfo.InvariantInfo));
                headerRecord.Append(sfLength.ToString("D4", System.Globalization.NumberFormatInfo.InvariantInfo));
            }
        }
    }
}
