/*
 * Wraps a serialized device engagement in an NDEF external-type record. The record's type is the
 * ISO device engagement name, and its Id is the UTF-8 form of the given id.
 */
using NdefLibrary.Ndef;
using System.Text;
namespace Common.Iso18013.Ndef.CustomIsoNdef
{
    public class NdefDeviceEngagementRecord : NdefRecord
    {
        public static readonly byte[] DeviceEngagementType = Encoding.UTF8.GetBytes("iso.org:18013:deviceengagement");
        public NdefDeviceEngagementRecord(string id) : base(TypeNameFormatType.ExternalType, DeviceEngagementType)
        {
            Id = Encoding.UTF8.GetBytes(id);
        }

        public void SetDeviceEngagementPayload(byte[] deviceEngagementPayload)
        {

            // The caller must pass the bytes that are already serialized, because this method
            // stores them as given.
            Payload = deviceEngagementPayload;
        }

    }
}
