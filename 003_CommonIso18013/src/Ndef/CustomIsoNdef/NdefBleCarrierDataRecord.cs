/*
 * Builds an NDEF MIME record that carries Bluetooth LE out-of-band data for a retrieval option.
 * The payload is made of three length-prefixed structures: a complete list of 128-bit service
 * UUIDs holding one UUID, then an LE Role structure, then the role value byte taken from the mode
 * flags.
 */
using Common.Iso18013.Engagement;
using Common.Iso18013.Ndef.Helpers;
using NdefLibrary.Ndef;
using System.Text;

namespace Common.Iso18013.Ndef.CustomIsoNdef
{
    public class NdefBleCarrierDataRecord : NdefRecord
    {
        public static readonly byte[] BtCarrierDataType = Encoding.UTF8.GetBytes("application/vnd.bluetooth.le.oob");

        public NdefBleCarrierDataRecord(string id) : base(TypeNameFormatType.Mime, BtCarrierDataType)
        {
            Id = Encoding.UTF8.GetBytes(id);
        }

        public void AddBleGenericAccessProfilePayload(BleOptions bleOptions)
        {
            // Uses the peripheral server UUID when it is set and otherwise the central client
            // UUID, run through ArrayHelpers.ReverseByteArray. The length byte 17 counts one type
            // byte plus 16 UUID bytes, so the UUID must be 16 bytes long.
            var uuid = ArrayHelpers.ReverseByteArray(bleOptions.PeripheralServerUuid ?? bleOptions.CentralClientUuid);

            //Length and Type section: complete list of 128-bit service UUIDs
            var len = new byte[] { (byte)17, (byte)7 };

            //LE Role
            bool supportsClientPeripheralBoth0 = (bleOptions.SupportsPeripheralServerMode == true && bleOptions.SupportsCentralClientMode == true);
            bool supportsClient = bleOptions.SupportsCentralClientMode;
            bool supportsPeripheral = bleOptions.SupportsPeripheralServerMode;
            byte BleOobBitfield = 0x00;
            // Both modes give 0x03 and central client only gives 0x01. Peripheral server only
            // gives 0x00. If neither flag is set, an exception is thrown.
            if (supportsClientPeripheralBoth0)
                BleOobBitfield = 0x03;
            else if (supportsClient)
                BleOobBitfield = 0x01;
            else if (supportsPeripheral)
                BleOobBitfield = 0x00;
            else
                throw new System.Exception("Must support some BLE option");

            var Role = new byte[] { (byte)2, (byte)0x1C };
            // The Role structure's length byte 2 counts its type byte 0x1C plus the single role
            // byte appended after it.
            Payload = NdefHelpers.Combine(new byte[][] { len, uuid, Role, new byte[] { BleOobBitfield } });
        }
    }
}
