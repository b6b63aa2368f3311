/*
 * Builds a barcode payload string in the AAMVA layout from one search response. The payload has
 * four subfiles (registration, vehicle, title and owner), each filled by a DataCodeFactory with a
 * fixed list of data codes. A header precedes them and records where each subfile starts and how
 * long it is. BuildAamvaString builds the subfiles before the header, because the header's offsets
 * and lengths are taken from the finished subfile builders. Every factory is handed the
 * VehicleRegistration property, which is set through the constructor or the setter.
 */
using GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;
using System;
using System.Globalization;
using System.Text;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Barcode
{
    public class VehicleRegistrationBarcodeDto
    {
        /// <summary>
        /// ComputeHeader writes these constants in this order, so the compliance indicator, record
        /// separator and segment terminator take the first three characters, ahead of the file
        /// type.
        /// </summary>
        public const char ComplianceIndicator = '@';
        public const char DataElementSeparator = '\n';
        public const char RecordSeparator = (char)0x1E;
        public const char SegmentTerminator = '\r';
        public const string FileTypeHeader = "AAMVA ";
        public const string IssuingAuthority = "636007";
        public const string AamvaVersionNumber = "01";

        /// <summary>
        /// GetSubfileHeader picks one of these two-letter types from the first three characters of
        /// each subfile. The first data code appended in each Add method therefore decides which
        /// type is written.
        /// </summary>
        public const string RegistrationSubfileHeader = "RG";
        public const string VehicleSubfileHeader = "VH";
        public const string TitleSubfileHeader = "TD";
        public const string OwnerSubfileHeader = "OW";

        /// <summary>
        /// GetSubfileHeader returns this when a subfile's first three characters match none of the
        /// known leading codes.
        /// </summary>
        public const string DataNotAvailableValue = "";

        public VehicleRegistrationBarcodeDto() { }
        public VehicleRegistrationBarcodeDto(IntellectualTechnologySearchResponseDto vehicleRegistration)
        {
            VehicleRegistration = vehicleRegistration;
        }

        public IntellectualTechnologySearchResponseDto VehicleRegistration { get; set; }
        /// <summary>
        /// The subfiles go to ComputeHeader in the same order they are later appended
        /// (registration, vehicle, title, owner), because the header offsets assume exactly that
        /// order.
        /// </summary>
        public string BuildAamvaString()
        {

            StringBuilder registrationSubFile = new StringBuilder();
            AddRegistrationFile(registrationSubFile);
            StringBuilder vehicleSubFile = new StringBuilder();
            AddVehicleFile(vehicleSubFile);
            StringBuilder titleSubFile = new StringBuilder();
            AddTitleFile(titleSubFile);
            StringBuilder ownerSubFile = new StringBuilder();
            AddOwnerFile(ownerSubFile);

            StringBuilder header = new StringBuilder();
            ComputeHeader(header, registrationSubFile, vehicleSubFile, titleSubFile, ownerSubFile);

            // Example: header 19 + 40 = 59 characters, plus subfiles of 120, 300, 150 and 100
            // characters, gives a docSize of 729.
            int docSize = registrationSubFile.Length + vehicleSubFile.Length + titleSubFile.Length + ownerSubFile.Length + header.Length;
            // Capacity and maximum capacity are both docSize, so the builder cannot grow past the
            // computed total; an append beyond it throws ArgumentOutOfRangeException.
            StringBuilder doc = new StringBuilder(docSize, docSize);
            doc.Append(header);
            doc.Append(registrationSubFile);
            doc.Append(vehicleSubFile);
            doc.Append(titleSubFile);
            doc.Append(ownerSubFile);

            if (doc.Length != docSize) throw new Exception("Invalid AAMVA result");

            return doc.ToString();
        }
        /// <summary>
        /// RBB must stay first so this subfile gets the RG type. False is passed for every code
        /// here. A DataElementSeparator is appended straight to the builder, outside the factory,
        /// before CompleteFile.
        /// </summary>
        private void AddRegistrationFile(StringBuilder registrationSubFile)
        {
            DataCodeFactory registrationdataCodeFactory = new DataCodeFactory(registrationSubFile, VehicleRegistration);
            registrationdataCodeFactory.Append(DataCodeType.RBB, false);
            registrationdataCodeFactory.Append(DataCodeType.RAG, false);
            registrationdataCodeFactory.Append(DataCodeType.RAM, false);
            registrationdataCodeFactory.Append(DataCodeType.RBD, false);
            registrationdataCodeFactory.Append(DataCodeType.RBE, false);
            registrationdataCodeFactory.Append(DataCodeType.RBI, false);
            registrationdataCodeFactory.Append(DataCodeType.RBK, false);
            registrationdataCodeFactory.Append(DataCodeType.RBL, false);
            registrationdataCodeFactory.Append(DataCodeType.RBM, false);
            registrationdataCodeFactory.Append(DataCodeType.VAD, false);
            registrationdataCodeFactory.Append(DataCodeType.VAK, false);
            registrationdataCodeFactory.Append(DataCodeType.VAL, false);
            registrationdataCodeFactory.Append(DataCodeType.VAO, false);
            registrationdataCodeFactory.Append(DataCodeType.RBT, false);
            registrationdataCodeFactory.Append(DataCodeType.RBU, false);
            registrationdataCodeFactory.Append(DataCodeType.VBD, false);
            registrationSubFile.Append(DataElementSeparator);

            registrationdataCodeFactory.CompleteFile();

        }
        /// <summary>
        /// VAA must stay first so this subfile gets the VH type. The list repeats VAD, VAK, VAL and
        /// VAO, which the registration file also writes.
        /// </summary>
        private void AddVehicleFile(StringBuilder vehicleSubFile)
        {
            DataCodeFactory dataCodeFactory = new DataCodeFactory(vehicleSubFile, VehicleRegistration);
            dataCodeFactory.Append(DataCodeType.VAA, false);
            dataCodeFactory.Append(DataCodeType.VAB, false);
            dataCodeFactory.Append(DataCodeType.VAC, false);
            dataCodeFactory.Append(DataCodeType.VAD, false);
            dataCodeFactory.Append(DataCodeType.VAE, false);
            dataCodeFactory.Append(DataCodeType.VAF, false);
            dataCodeFactory.Append(DataCodeType.VAG, false);
            dataCodeFactory.Append(DataCodeType.VAH, false);
            dataCodeFactory.Append(DataCodeType.VAI, false);
            dataCodeFactory.Append(DataCodeType.VAJ, false);
            dataCodeFactory.Append(DataCodeType.VAK, false);
            dataCodeFactory.Append(DataCodeType.VAL, false);
            dataCodeFactory.Append(DataCodeType.VAM, false);
            dataCodeFactory.Append(DataCodeType.VAN, false);
            dataCodeFactory.Append(DataCodeType.VAO, false);
            dataCodeFactory.Append(DataCodeType.VAP, false);
            dataCodeFactory.Append(DataCodeType.VAQ, false);
            dataCodeFactory.Append(DataCodeType.VAR, false);
            dataCodeFactory.Append(DataCodeType.VAS, false);
            dataCodeFactory.Append(DataCodeType.VAT, false);
            dataCodeFactory.Append(DataCodeType.VAU, false);
            dataCodeFactory.Append(DataCodeType.VAV, false);
            dataCodeFactory.Append(DataCodeType.VAW, false);
            dataCodeFactory.Append(DataCodeType.VAX, false);
            dataCodeFactory.Append(DataCodeType.VAY, false);
            dataCodeFactory.Append(DataCodeType.VAZ, false);
            dataCodeFactory.Append(DataCodeType.VBA, false);
            dataCodeFactory.Append(DataCodeType.VBB, false);
            dataCodeFactory.Append(DataCodeType.VBC, false);
            vehicleSubFile.Append(DataElementSeparator);
            dataCodeFactory.CompleteFile();

        }
        /// <summary>
        /// TAC must stay first so this subfile gets the TD type. It reuses vehicle codes VAL, VAK,
        /// VAD, VAO and VBD and owner codes NAA, NAE, NAR, NAT, NAU and NAV, each appended again
        /// into this builder.
        /// </summary>
        private void AddTitleFile(StringBuilder titleSubFile)
        {
            DataCodeFactory dataCodeFactory = new DataCodeFactory(titleSubFile, VehicleRegistration);
            dataCodeFactory.Append(DataCodeType.TAC, false);
            dataCodeFactory.Append(DataCodeType.TAA, false);
            dataCodeFactory.Append(DataCodeType.TAV, false);
            dataCodeFactory.Append(DataCodeType.VAL, false);
            dataCodeFactory.Append(DataCodeType.VAK, false);
            dataCodeFactory.Append(DataCodeType.VAD, false);
            dataCodeFactory.Append(DataCodeType.TAF, false);
            dataCodeFactory.Append(DataCodeType.TAU, false);
            dataCodeFactory.Append(DataCodeType.NAA, false);
            dataCodeFactory.Append(DataCodeType.NAE, false);
            dataCodeFactory.Append(DataCodeType.NAR, false);
            dataCodeFactory.Append(DataCodeType.NAT, false);
            dataCodeFactory.Append(DataCodeType.NAU, false);
            dataCodeFactory.Append(DataCodeType.NAV, false);
            dataCodeFactory.Append(DataCodeType.TAG, false);
            dataCodeFactory.Append(DataCodeType.VAO, false);
            dataCodeFactory.Append(DataCodeType.TAW, false);
            dataCodeFactory.Append(DataCodeType.VBD, false);
            titleSubFile.Append(DataElementSeparator);
            dataCodeFactory.CompleteFile();

        }
        /// <summary>
        /// NAA must stay first so this subfile gets the OW type. This file is the only one that
        /// passes true, for NAA and NAE. Unlike the other three Add methods, it appends no
        /// DataElementSeparator before CompleteFile.
        /// </summary>
        private void AddOwnerFile(StringBuilder ownerSubFile)
        {
            DataCodeFactory dataCodeFactory = new DataCodeFactory(ownerSubFile, VehicleRegistration);
            dataCodeFactory.Append(DataCodeType.NAA, true);
            dataCodeFactory.Append(DataCodeType.NAB, false);
            dataCodeFactory.Append(DataCodeType.NAC, false);
            dataCodeFactory.Append(DataCodeType.NAD, false);
            dataCodeFactory.Append(DataCodeType.NAE, true);
            dataCodeFactory.Append(DataCodeType.NAF, false);
            dataCodeFactory.Append(DataCodeType.NAG, false);
            dataCodeFactory.Append(DataCodeType.NAH, false);
            dataCodeFactory.Append(DataCodeType.NAR, false);
            dataCodeFactory.Append(DataCodeType.NAS, false);
            dataCodeFactory.Append(DataCodeType.NAT, false);
            dataCodeFactory.Append(DataCodeType.NAU, false);
            dataCodeFactory.Append(DataCodeType.NAV, false);

            dataCodeFactory.CompleteFile();

        }

        /// <summary>
        /// The header is a fixed 17-character preamble, a two-digit subfile count, then one
        /// 10-character entry per subfile. Each entry is a two-letter type, a four-digit offset and
        /// a four-digit length.
        /// </summary>
        private static void ComputeHeader(StringBuilder headerRecord, params StringBuilder[] subFiles)
        {
            headerRecord.Append(ComplianceIndicator);
            headerRecord.Append(RecordSeparator);
            headerRecord.Append(SegmentTerminator);
            headerRecord.Append(FileTypeHeader);//File type denotes the purpose of the file, and will always be AAMVA.
            headerRecord.Append(IssuingAuthority);// Issuer Identification Number (IIN) of the most current AAMVA Issuer Identification Number Database
            headerRecord.Append(AamvaVersionNumber);//Version Number denotes which AAMVA specification to use.

            int numberOfSubfiles = subFiles.Length;

            // "D2" writes the count as at least two digits, so four subfiles give "04" and the
            // header reaches 19 characters.
            headerRecord.Append(numberOfSubfiles.ToString("D2", NumberFormatInfo.InvariantInfo));

            // The first offset counts the entries not yet written, at 10 characters each. With
            // four subfiles that is 19 + 40 = 59, so the registration subfile starts at 59; if it
            // is 120 long, the vehicle subfile starts at 179.
            int offset = headerRecord.Length + (subFiles.Length * 10);

            for (int i = 0; i < numberOfSubfiles; i++)
            {
                var subfile = subFiles[i];
                string subfileHeader = GetSubfileHeader(subfile);
                int currOffSet = offset;
                int subfileLength = subfile.Length;
                offset += subfileLength;
                headerRecord.Append(subfileHeader);
                // "D4" pads to at least four digits, so an offset of 59 is written as "0059".
                headerRecord.Append(currOffSet.ToString("D4", NumberFormatInfo.InvariantInfo));
                headerRecord.Append(subfileLength.ToString("D4", NumberFormatInfo.InvariantInfo));
            }
        }

        /// <summary>
        /// Reads the leading data code from the first three characters. The StringBuilder indexer
        /// throws IndexOutOfRangeException on a subfile shorter than three characters.
        /// </summary>
        private static string GetSubfileHeader(StringBuilder subfile)
        {
            switch ($"{subfile[0]}{subfile[1]}{subfile[2]}")
            {
                case "RBB": return VehicleRegistrationBarcodeDto.RegistrationSubfileHeader;
                case "VAA": return VehicleRegistrationBarcodeDto.VehicleSubfileHeader;
                case "TAC": return VehicleRegistrationBarcodeDto.TitleSubfileHeader;
                case "NAA": return VehicleRegistrationBarcodeDto.OwnerSubfileHeader;
                default: return DataNotAvailableValue;
            }
        }
    }
}
