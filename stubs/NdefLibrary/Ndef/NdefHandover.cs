// Stand-in for the NdefLibrary package: NFC Forum Connection Handover records (Handover Select
// "Hs" with its version byte, Alternative Carrier "ac").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NdefLibrary.Ndef
{
    /// <summary>Handover version byte: major version in the high nibble, minor in the low one.</summary>
    public class NdefHandoverVersion
    {
        public byte Version { get; set; }
        public int Major => Version >> 4;
        public int Minor => Version & 0x0F;
    }

    /// <summary>Handover Select record: version byte, then an NDEF message of alternative carrier records.</summary>
    public class NdefHandoverSelectRecord : NdefRecord
    {
        public const string HandoverSelectType = "Hs";

        public NdefHandoverVersion HandoverVersion { get; set; } = new NdefHandoverVersion { Version = 0x13 };
        public List<NdefHandoverAlternativeCarrierRecord> HandoverAlternativeCarrierRecords { get; private set; } =
            new List<NdefHandoverAlternativeCarrierRecord>();

        public NdefHandoverSelectRecord() : base(TypeNameFormatType.NfcRtd, Encoding.ASCII.GetBytes(HandoverSelectType))
        {
        }

        public NdefHandoverSelectRecord(NdefRecord other) : base(other)
        {
        }

        public void AddHandoverAlternativeCarrierRecord(NdefHandoverAlternativeCarrierRecord record) =>
            HandoverAlternativeCarrierRecords.Add(record);

        public override byte[] Payload
        {
            get
            {
                var message = new NdefMessage();
                message.AddRange(HandoverAlternativeCarrierRecords);
                var records = message.Count > 0 ? message.ToByteArray() : Array.Empty<byte>();
                return new[] { HandoverVersion.Version }.Concat(records).ToArray();
            }
            set
            {
                HandoverVersion = new NdefHandoverVersion { Version = value[0] };
                HandoverAlternativeCarrierRecords = new List<NdefHandoverAlternativeCarrierRecord>();
                if (value.Length > 1)
                {
                    foreach (var record in NdefMessage.FromByteArray(value.Skip(1).ToArray()))
                    {
                        if (record.IsRtd(NdefHandoverAlternativeCarrierRecord.AlternativeCarrierType))
                            HandoverAlternativeCarrierRecords.Add(new NdefHandoverAlternativeCarrierRecord(record));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Alternative Carrier record: carrier power state, carrier data reference (the id of the
    /// carrier configuration record) and auxiliary data references, each with a length byte.
    /// </summary>
    public class NdefHandoverAlternativeCarrierRecord : NdefRecord
    {
        public const string AlternativeCarrierType = "ac";

        public enum CarrierPowerStates : byte
        {
            Inactive = 0x00,
            Active = 0x01,
            Activating = 0x02,
            Unknown = 0x03
        }

        public CarrierPowerStates CarrierPowerState { get; set; }
        public byte[] CarrierDataReference { get; set; }
        public List<byte[]> AuxiliaryDataReferenceList { get; private set; } = new List<byte[]>();

        public NdefHandoverAlternativeCarrierRecord() : base(TypeNameFormatType.NfcRtd, Encoding.ASCII.GetBytes(AlternativeCarrierType))
        {
        }

        public NdefHandoverAlternativeCarrierRecord(NdefRecord other) : base(other)
        {
        }

        public void AddAuxiliaryDataReference(byte[] reference) => AuxiliaryDataReferenceList.Add(reference);

        public override byte[] Payload
        {
            get
            {
                using (var stream = new MemoryStream())
                {
                    var reference = CarrierDataReference ?? Array.Empty<byte>();
                    stream.WriteByte((byte)((byte)CarrierPowerState & 0x03));
                    stream.WriteByte((byte)reference.Length);
                    stream.Write(reference, 0, reference.Length);
                    stream.WriteByte((byte)AuxiliaryDataReferenceList.Count);
                    foreach (var aux in AuxiliaryDataReferenceList)
                    {
                        stream.WriteByte((byte)aux.Length);
                        stream.Write(aux, 0, aux.Length);
                    }
                    return stream.ToArray();
                }
            }
            set
            {
                var pos = 0;
                CarrierPowerState = (CarrierPowerStates)(value[pos++] & 0x03);
                int length = value[pos++];
                CarrierDataReference = value.Skip(pos).Take(length).ToArray();
                pos += length;
                AuxiliaryDataReferenceList = new List<byte[]>();
                int count = pos < value.Length ? value[pos++] : 0;
                for (var i = 0; i < count; i++)
                {
                    length = value[pos++];
                    AuxiliaryDataReferenceList.Add(value.Skip(pos).Take(length).ToArray());
                    pos += length;
                }
            }
        }
    }
}
