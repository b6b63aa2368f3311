// Stand-in for the NdefLibrary package: the Bluetooth Secure Simple Pairing OOB record of the NFC
// Forum "Bluetooth Secure Simple Pairing Using NFC" document (MIME application/vnd.bluetooth.ep.oob):
// OOB data length (2 bytes, little endian, counting itself), BD_ADDR (6 bytes, little endian),
// then EIR structures (length, EIR type, data).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NdefLibrary.Ndef
{
    public class NdefBtSecureSimplePairingRecord : NdefRecord
    {
        public static readonly byte[] BtOobType = Encoding.ASCII.GetBytes("application/vnd.bluetooth.ep.oob");

        /// <summary>EIR data types (Bluetooth assigned numbers).</summary>
        public enum OobDataTypes : byte
        {
            CompleteList16BitServiceClassUuids = 0x03,
            CompleteLocalName = 0x09,
            ClassOfDevice = 0x0D
        }

        /// <summary>Bluetooth address, most significant byte first, as "01:bf:88:80:07:03".</summary>
        public string BtDeviceAddressString { get; set; }
        public string CompleteLocalName { get; set; }
        public BtClassOfDevice ClassOfDevice { get; set; }
        public BtServiceClasses ServiceClasses { get; set; }

        public NdefBtSecureSimplePairingRecord() : base(TypeNameFormatType.Mime, BtOobType)
        {
        }

        public override byte[] Payload
        {
            get
            {
                using (var eir = new MemoryStream())
                {
                    if (ClassOfDevice != null)
                        WriteEir(eir, OobDataTypes.ClassOfDevice, ClassOfDevice.ToBytes());
                    if (ServiceClasses != null)
                        WriteEir(eir, ServiceClasses.DataType, ServiceClasses.ServiceClasses.SelectMany(s => s).ToArray());
                    if (CompleteLocalName != null)
                        WriteEir(eir, OobDataTypes.CompleteLocalName, Encoding.UTF8.GetBytes(CompleteLocalName));
                    var address = BtDeviceAddressString.Split(':').Select(b => Convert.ToByte(b, 16)).Reverse().ToArray();
                    var length = 2 + address.Length + (int)eir.Length;
                    return new[] { (byte)length, (byte)(length >> 8) }.Concat(address).Concat(eir.ToArray()).ToArray();
                }
            }
            set => throw new NotSupportedException("Bluetooth OOB records are only built");
        }

        static void WriteEir(Stream stream, OobDataTypes type, byte[] data)
        {
            stream.WriteByte((byte)(data.Length + 1));
            stream.WriteByte((byte)type);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Class of Device (Bluetooth assigned numbers): bits 13-23 major service classes, bits 8-12
        /// major device class, bits 2-7 minor device class, bits 0-1 format type 00.
        /// </summary>
        public class BtClassOfDevice
        {
            public enum MajorServiceClassTypes
            {
                Rendering = 1 << 18
            }

            public enum MajorDeviceClassTypes
            {
                Imaging = 0x06
            }

            /// <summary>Minor device class bits as they sit in the Class of Device.</summary>
            public enum MinorDeviceClassList
            {
                ImagingPrinter = 1 << 7
            }

            public int ClassOfDevice { get; private set; }

            public void SetMajorServiceClassFromEnum(MajorServiceClassTypes serviceClass) =>
                ClassOfDevice |= (int)serviceClass;

            public void SetMajorDeviceClassFromEnum(MajorDeviceClassTypes deviceClass) =>
                ClassOfDevice = (ClassOfDevice & ~0x1F00) | ((int)deviceClass << 8);

            /// <summary>
            /// Sets the minor device class: the listed flag bits plus a numbered sub-class in the
            /// low bits of the field (bits 2 and up); clearExisting drops the minor bits set before.
            /// </summary>
            public void SetMinorDeviceClassFromEnum(List<MinorDeviceClassList> flags, int subClass, bool clearExisting)
            {
                if (clearExisting)
                    ClassOfDevice &= ~0xFC;
                ClassOfDevice |= flags.Aggregate(0, (bits, flag) => bits | (int)flag) | ((subClass << 2) & 0xFC);
            }

            /// <summary>The 3 bytes, little endian.</summary>
            public byte[] ToBytes() => new[] { (byte)ClassOfDevice, (byte)(ClassOfDevice >> 8), (byte)(ClassOfDevice >> 16) };
        }

        /// <summary>A list of service class UUIDs, each given in its little-endian wire bytes.</summary>
        public class BtServiceClasses
        {
            public OobDataTypes DataType { get; set; }
            public List<byte[]> ServiceClasses { get; set; } = new List<byte[]>();
        }
    }
}
