using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GarviRex.Common.Unified.Features.Aamva.DataCodes;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Features.Aamva
{
    /// <summary>
    /// Represents a method of serializing user information into a format that can be put into a legacy 2D barcode and
    /// read by mobile phones and legacy machine verification devices.
    /// 
    /// Many of the AAMVA/PDF417 barcode features that were not needed for the purpose of this system have been omitted
    /// from the method of serialization (map features, race codes, etc.)
    /// 
    /// For additional information on the AAMVA standard, reference the Card Design Standard documention located here:
    /// http://www.aamva.org/cds-documents/ including AAMVA's Driver's License Card Design Standard (2000)
    /// </summary>
    public class AamvaBarcodeContract
    {
        /// <summary>
        /// Fixed header characters; the header's subfile offsets count these four characters, so
        /// adding or removing any shifts every offset.
        /// </summary>
        public const char ComplianceIndicator = '@';
        public const char DataElementSeparator = '\n';
        public const char RecordSeparator = '\x001E';
        public const char SegmentTerminator = '\r';

        /// <summary>
        /// Together these fill the fixed header fields after the compliance characters; each must
        /// keep its width or readers will misparse the offsets.
        /// </summary>
        public const string FileTypeHeader = "ANSI ";
        public const string IssuingAuthority = "636007";
        public const string AamvaVersionNumber = "08";
        public const string JurisdictionVersionNumber = "00";

        public const string StandardSubfileHeader = "DL";
        public const string JurisdictionSubfileHeader = "ZL";

        /// <summary>
        /// Value used where data is not available.
        /// </summary>
        public const string DataNotAvailableValue = "UNAVL";

        public LicenseRendererContract LicenseInfo { get; set; }


        /// <summary>
        /// Adds the jurisdictional data codes for class C licenses. For additional reference on AAMVA data codes and their descriptions see:
        /// http://www.aamva.org/WorkArea/DownloadAsset.aspx?id=1498
        /// </summary>
        /// <param name="norsazoSubFile"></param>
        private void AddNorsazoFile(StringBuilder norsazoSubFile)
        {
            // The first two characters of each subfile are its designator; ComputeHeader reads
            // them from the builder, so the header must be appended first.
            norsazoSubFile.Append(JurisdictionSubfileHeader);

            var factory = new DataCodeFactory(norsazoSubFile, LicenseInfo);

            // Codes are written in this order.
            factory.Append(DataCodeType.ZLA);
            factory.Append(DataCodeType.ZLB);
            factory.Append(DataCodeType.ZLC);
            factory.Append(DataCodeType.ZLD);
            factory.Append(DataCodeType.ZLF);
            factory.Append(DataCodeType.ZLG);
            factory.Append(DataCodeType.ZLH);
            factory.Append(DataCodeType.ZLI);

            factory.CompleteFile();
        }

        /// <summary>
        /// Adds the standard data codes for class C licenses. For additional reference on AAMVA data codes and their descriptions see:
        /// http://www.aamva.org/WorkArea/DownloadAsset.aspx?id=1498
        /// </summary>
        /// <param name="standardSubFile"></param>
        private void AddStandardFile(StringBuilder standardSubFile)
        {
            standardSubFile.Append(StandardSubfileHeader);

            var factory = new DataCodeFactory(standardSubFile, LicenseInfo);

            // The DDE, DDF and DDG flags depend on whether the name part before them was written:
            // "T" when present, "U" when absent.
            factory.Append(DataCodeType.DAQ);
        
            var hasDCS = factory.Append(DataCodeType.DCS) is true;
            factory.AppendValue(DataCodeType.DDE, hasDCS ? "T" : "U");

            var hasDAC = factory.Append(DataCodeType.DAC) is true;
            factory.AppendValue(DataCodeType.DDF, hasDAC ? "T" : "U");

            var hasDAD = factory.Append(DataCodeType.DAD) is true;
            factory.AppendValue(DataCodeType.DDG, hasDAD ? "T" : "U");

            factory.Append(DataCodeType.DCA);
            factory.Append(DataCodeType.DCB);
            factory.Append(DataCodeType.DCD);

            factory.Append(DataCodeType.DBD);
            factory.Append(DataCodeType.DBB);

            factory.Append(DataCodeType.DBA);

            factory.Append(DataCodeType.DBC);
            factory.Append(DataCodeType.DAU);
            factory.Append(DataCodeType.DAY);
            factory.Append(DataCodeType.DAG);
            factory.Append(DataCodeType.DAI);
            factory.Append(DataCodeType.DAJ);
            factory.Append(DataCodeType.DAK);

            factory.Append(DataCodeType.DCF);
            factory.Append(DataCodeType.DCG);
        
            // The extra argument is passed for these codes and not for the ones above it; its
            // effect lies in DataCodeFactory.
            factory.Append(DataCodeType.DAH, true);
            factory.Append(DataCodeType.DCU, true);
            factory.Append(DataCodeType.DCJ, true);
            factory.Append(DataCodeType.DCK, true);

            factory.Append(DataCodeType.DDA, true);
            factory.Append(DataCodeType.DDB, true);

        
            if (LicenseInfo.IsLimitedTerm)
            {
                factory.Append(DataCodeType.DDD);
            }

            factory.Append(DataCodeType.DAW, true);

            // With no licence document the current time stands in, so the flags below can change
            // from one build to the next.
            var issueDate = LicenseInfo.LicenseDocument?.IssueDate ?? DateTime.Now;

            // True when the holder turns 18 after the issue date, i.e. was still under 18 when
            // issued; born 2010-05-01 and issued 2025-01-01 gives 2028-05-01 >
            // 2025-01-01, so true.
            var under18AtIssue = LicenseInfo.DateOfBirth.AddYears(18) > issueDate;
            // Same comparison at 21.
            var under21AtIssue = LicenseInfo.DateOfBirth.AddYears(21) > issueDate;

            if (under18AtIssue)
            {
                factory.Append(DataCodeType.DDH, true);
            }

        
            if (under21AtIssue)
            {
                factory.Append(DataCodeType.DDJ, true);
            }

            if (LicenseInfo.IsOrganDonor)
            {
                factory.Append(DataCodeType.DDK);
            }

            if (LicenseInfo.IsVeteran)
            {
                factory.Append(DataCodeType.DDL);
            }

            factory.CompleteFile();
        }

        /// <summary>
        /// Builds a compiled AAMVA string (including header, standard (class C), and jurisdiction subfiles)
        /// </summary>
        /// <returns>A string representing a PDF417 AAMVA message</returns>
        public string BuildAamvaString()
        {
            // Both subfiles must be complete before the header, because the header records their
            // lengths and offsets.
            var standardSubFile = new StringBuilder();
            AddStandardFile(standardSubFile);

            var norsazoSubFile = new StringBuilder();
            AddNorsazoFile(norsazoSubFile);

            var headerRecord = new StringBuilder();
            ComputeHeader(headerRecord, standardSubFile, norsazoSubFile);

            var totalLength = standardSubFile.Length + norsazoSubFile.Length + headerRecord.Length;
            // Capacity and maximum are both totalLength, so appending more throws rather than
            // growing.
            var finalString = new StringBuilder(totalLength, totalLength);

            finalString.Append(headerRecord);
            finalString.Append(standardSubFile);
            finalString.Append(norsazoSubFile);

            // Guards that the joined string matches the lengths the header was computed from.
            if (finalString.Length != totalLength)
            {
                throw new Exception("Invalid AAMVA result");
            }

            return finalString.ToString();
        }

        /// <summary>
        /// Adds a header for the AAMVA string. For additional reference see
        /// http://www.aamva.org/WorkArea/DownloadAsset.aspx?id=1498 (Section III)
        /// </summary>
        /// <param name="headerRecord"></param>
        /// <param name="subFiles"></param>
        private static void ComputeHeader(StringBuilder headerRecord, params StringBuilder[] subFiles)
        {
            // Header length at this point is fixed, and the offset below is based on it.
            headerRecord.Append(ComplianceIndicator);
            headerRecord.Append(DataElementSeparator);
            headerRecord.Append(RecordSeparator);
            headerRecord.Append(SegmentTerminator);

            headerRecord.Append(FileTypeHeader);
            headerRecord.Append(IssuingAuthority);
            headerRecord.Append(AamvaVersionNumber);
            headerRecord.Append(JurisdictionVersionNumber);

            // # of Entries
            var numSubFiles = subFiles.Length;
            // Two-digit count; more than 99 subfiles would widen the field and break the layout.
            headerRecord.Append(numSubFiles.ToString("D2", NumberFormatInfo.InvariantInfo));

            // Offset of subfiles is the header length + 10 characters per subfile designator (2 character key + two 4 digit numbers)
            var offset = headerRecord.Length + numSubFiles * 10;

            // Offsets accumulate, so subfiles must be passed in the order they are appended to the
            // final string.
            for (var i = 0; i < numSubFiles; i++)
            {
                var subFile = subFiles[i];
                var elementId = $"{subFile[0]}{subFile[1]}";

                var curOffset = offset;
                var subFileLength = subFile.Length;

                offset += subFileLength;

                headerRecord.Append(elementId);
                // D4 assumes offsets and lengths stay below 10000; larger values widen the field
                // and break every offset after it.
                headerRecord.Append(curOffset.ToString("D4", NumberFormatInfo.InvariantInfo));
                headerRecord.Append(subFileLength.ToString("D4", NumberFormatInfo.InvariantInfo));
            }

        }
    }
}
