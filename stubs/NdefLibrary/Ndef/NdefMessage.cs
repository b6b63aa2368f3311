// Stand-in for the NdefLibrary package (NdefLibrary.Ndef.NdefMessage): a list of NDEF records and
// their NFC Forum NDEF 1.0 wire format (header flags MB/ME/CF/SR/IL and TNF, short records).
using System;
using System.Collections.Generic;
using System.IO;

namespace NdefLibrary.Ndef
{
    public class NdefMessage : List<NdefRecord>
    {
        const byte MB = 0x80, ME = 0x40, CF = 0x20, SR = 0x10, IL = 0x08, TnfMask = 0x07;

        /// <summary>Parses an NDEF message; chunked records are joined into one record.</summary>
        public static NdefMessage FromByteArray(byte[] bytes)
        {
            var message = new NdefMessage();
            var pos = 0;
            NdefRecord chunked = null;
            while (pos < bytes.Length)
            {
                var header = bytes[pos++];
                int typeLength = bytes[pos++];
                long payloadLength;
                if ((header & SR) != 0)
                    payloadLength = bytes[pos++];
                else
                {
                    payloadLength = ((long)bytes[pos] << 24) | ((long)bytes[pos + 1] << 16) | ((long)bytes[pos + 2] << 8) | bytes[pos + 3];
                    pos += 4;
                }
                int idLength = (header & IL) != 0 ? bytes[pos++] : 0;
                var type = Slice(bytes, ref pos, typeLength);
                var id = Slice(bytes, ref pos, idLength);
                var payload = Slice(bytes, ref pos, checked((int)payloadLength));
                var tnf = (NdefRecord.TypeNameFormatType)(header & TnfMask);

                if (chunked != null)
                {
                    // middle or last chunk: TNF Unchanged, payload appended to the first chunk
                    var joined = new byte[chunked.Payload.Length + payload.Length];
                    Buffer.BlockCopy(chunked.Payload, 0, joined, 0, chunked.Payload.Length);
                    Buffer.BlockCopy(payload, 0, joined, chunked.Payload.Length, payload.Length);
                    chunked.Payload = joined;
                    if ((header & CF) == 0)
                    {
                        message.Add(chunked);
                        chunked = null;
                    }
                }
                else
                {
                    var record = new NdefRecord(tnf, type) { Id = id, Payload = payload };
                    if ((header & CF) != 0)
                        chunked = record;
                    else
                        message.Add(record);
                }
                if ((header & ME) != 0)
                    break;
            }
            return message;
        }

        public byte[] ToByteArray()
        {
            // an empty message is one empty record
            if (Count == 0)
                return new byte[] { MB | ME | SR, 0x00, 0x00 };
            using (var stream = new MemoryStream())
            {
                for (var i = 0; i < Count; i++)
                {
                    var record = this[i];
                    var type = record.Type ?? Array.Empty<byte>();
                    var id = record.Id ?? Array.Empty<byte>();
                    var payload = record.Payload ?? Array.Empty<byte>();
                    var header = (byte)((byte)record.TypeNameFormat & TnfMask);
                    if (i == 0) header |= MB;
                    if (i == Count - 1) header |= ME;
                    if (payload.Length < 256) header |= SR;
                    if (id.Length > 0) header |= IL;

                    stream.WriteByte(header);
                    stream.WriteByte((byte)type.Length);
                    if (payload.Length < 256)
                        stream.WriteByte((byte)payload.Length);
                    else
                    {
                        stream.WriteByte((byte)(payload.Length >> 24));
                        stream.WriteByte((byte)(payload.Length >> 16));
                        stream.WriteByte((byte)(payload.Length >> 8));
                        stream.WriteByte((byte)payload.Length);
                    }
                    if (id.Length > 0)
                        stream.WriteByte((byte)id.Length);
                    stream.Write(type, 0, type.Length);
                    stream.Write(id, 0, id.Length);
                    stream.Write(payload, 0, payload.Length);
                }
                return stream.ToArray();
            }
        }

        static byte[] Slice(byte[] bytes, ref int pos, int length)
        {
            var result = new byte[length];
            Buffer.BlockCopy(bytes, pos, result, 0, length);
            pos += length;
            return result;
        }
    }
}
