// Stand-in for the NdefLibrary package (NdefLibrary.Ndef.NdefRecord): one NFC Forum NDEF record
// (NFC Data Exchange Format 1.0): type name format, type, id and payload.
using System;
using System.Linq;
using System.Text;

namespace NdefLibrary.Ndef
{
    public class NdefRecord
    {
        /// <summary>TNF field, the low 3 bits of the record header.</summary>
        public enum TypeNameFormatType : byte
        {
            Empty = 0x00,
            NfcRtd = 0x01,
            Mime = 0x02,
            Uri = 0x03,
            ExternalRtd = 0x04,
            ExternalType = ExternalRtd,
            Unknown = 0x05,
            Unchanged = 0x06,
            Reserved = 0x07
        }

        public TypeNameFormatType TypeNameFormat { get; set; }
        public byte[] Type { get; set; }
        public byte[] Id { get; set; }
        public virtual byte[] Payload { get; set; }

        public NdefRecord()
        {
        }

        public NdefRecord(TypeNameFormatType tnf, byte[] type)
        {
            TypeNameFormat = tnf;
            Type = type;
        }

        public NdefRecord(NdefRecord other)
        {
            TypeNameFormat = other.TypeNameFormat;
            Type = other.Type;
            Id = other.Id;
            Payload = other.Payload;
        }

        internal bool IsRtd(string type) =>
            TypeNameFormat == TypeNameFormatType.NfcRtd && Type != null && Type.SequenceEqual(Encoding.ASCII.GetBytes(type));

        /// <summary>
        /// The record class that knows this record's type; with checkForSubtypes a URI record
        /// holding a mailto: URI reports the mailto record. Plain records report NdefRecord.
        /// </summary>
        public Type CheckSpecializedType(bool checkForSubtypes)
        {
            if (IsRtd(NdefHandoverSelectRecord.HandoverSelectType))
                return typeof(NdefHandoverSelectRecord);
            if (IsRtd(NdefSpRecord.SmartPosterType))
                return typeof(NdefSpRecord);
            if (IsRtd(NdefUriRecord.UriType))
            {
                if (checkForSubtypes && new NdefUriRecord(this).Uri.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
                    return typeof(NdefMailtoRecord);
                return typeof(NdefUriRecord);
            }
            if (TypeNameFormat == TypeNameFormatType.ExternalType && Type != null &&
                Type.SequenceEqual(Encoding.ASCII.GetBytes(NdefLaunchAppRecord.LaunchAppType)))
                return typeof(NdefLaunchAppRecord);
            return typeof(NdefRecord);
        }
    }
}
