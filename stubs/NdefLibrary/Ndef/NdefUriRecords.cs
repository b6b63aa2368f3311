// Stand-in for the NdefLibrary package: the NFC Forum URI ("U"), Text ("T") and Smart Poster ("Sp")
// record types, the mailto: form of a URI record, and the Windows LaunchApp external record, as read
// from a parsed record.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NdefLibrary.Ndef
{
    /// <summary>URI record: an identifier code (an abbreviated prefix) and the rest of the URI in UTF-8.</summary>
    public class NdefUriRecord : NdefRecord
    {
        public const string UriType = "U";

        // URI identifier codes 0x00-0x23 (NFC Forum URI RTD)
        static readonly string[] Prefixes =
        {
            "", "http://www.", "https://www.", "http://", "https://", "tel:", "mailto:", "ftp://anonymous:anonymous@",
            "ftp://ftp.", "ftps://", "sftp://", "smb://", "nfs://", "ftp://", "dav://", "news:", "telnet://", "imap:",
            "rtsp://", "urn:", "pop:", "sip:", "sips:", "tftp:", "btspp://", "btl2cap://", "btgoep://", "tcpobex://",
            "irdaobex://", "file://", "urn:epc:id:", "urn:epc:tag:", "urn:epc:pat:", "urn:epc:raw:", "urn:epc:", "urn:nfc:"
        };

        public string Uri { get; }

        public NdefUriRecord(NdefRecord other) : base(other)
        {
            var code = other.Payload[0];
            Uri = (code < Prefixes.Length ? Prefixes[code] : "") + Encoding.UTF8.GetString(other.Payload, 1, other.Payload.Length - 1);
        }
    }

    /// <summary>A URI record holding mailto:address?subject=...&amp;body=...</summary>
    public class NdefMailtoRecord : NdefUriRecord
    {
        public string Address { get; }
        public string Subject { get; }
        public string Body { get; }

        public NdefMailtoRecord(NdefRecord other) : base(other)
        {
            var parts = Uri.Substring("mailto:".Length).Split(new[] { '?' }, 2);
            Address = System.Uri.UnescapeDataString(parts[0]);
            if (parts.Length < 2)
                return;
            foreach (var field in parts[1].Split('&').Select(f => f.Split(new[] { '=' }, 2)).Where(f => f.Length == 2))
            {
                if (field[0].Equals("subject", StringComparison.OrdinalIgnoreCase))
                    Subject = System.Uri.UnescapeDataString(field[1]);
                else if (field[0].Equals("body", StringComparison.OrdinalIgnoreCase))
                    Body = System.Uri.UnescapeDataString(field[1]);
            }
        }
    }

    /// <summary>Text record: status byte (bit 7 UTF-16, bits 0-5 language code length), language code, text.</summary>
    public class NdefTextRecord : NdefRecord
    {
        public const string TextType = "T";

        public string LanguageCode { get; }
        public string Text { get; }

        public NdefTextRecord(NdefRecord other) : base(other)
        {
            var status = other.Payload[0];
            var languageLength = status & 0x3F;
            LanguageCode = Encoding.ASCII.GetString(other.Payload, 1, languageLength);
            var encoding = (status & 0x80) != 0 ? Encoding.BigEndianUnicode : Encoding.UTF8;
            Text = encoding.GetString(other.Payload, 1 + languageLength, other.Payload.Length - 1 - languageLength);
        }
    }

    /// <summary>Smart Poster record: its payload is an NDEF message with a URI record, titles and an optional action.</summary>
    public class NdefSpRecord : NdefRecord
    {
        public const string SmartPosterType = "Sp";

        public string Uri { get; }
        public List<NdefTextRecord> Titles { get; } = new List<NdefTextRecord>();
        byte[] action;

        public NdefSpRecord(NdefRecord other) : base(other)
        {
            foreach (var record in NdefMessage.FromByteArray(other.Payload))
            {
                if (record.IsRtd(NdefUriRecord.UriType))
                    Uri = new NdefUriRecord(record).Uri;
                else if (record.IsRtd(NdefTextRecord.TextType))
                    Titles.Add(new NdefTextRecord(record));
                else if (record.IsRtd("act"))
                    action = record.Payload;
            }
        }

        public int TitleCount() => Titles.Count;

        /// <summary>Whether the poster carries an action record.</summary>
        public bool ActionInUse() => action != null && action.Length > 0;
    }

    /// <summary>
    /// LaunchApp record (external type windows.com:LaunchApp): platform count (2 bytes), each platform
    /// and app id with a length byte, then the arguments with a 2-byte length; big endian, UTF-8.
    /// </summary>
    public class NdefLaunchAppRecord : NdefRecord
    {
        public const string LaunchAppType = "windows.com:LaunchApp";

        public Dictionary<string, string> PlatformIds { get; } = new Dictionary<string, string>();
        public string Arguments { get; }

        public NdefLaunchAppRecord(NdefRecord other) : base(other)
        {
            var payload = other.Payload;
            var pos = 0;
            var count = (payload[pos] << 8) | payload[pos + 1];
            pos += 2;
            for (var i = 0; i < count; i++)
            {
                var platform = Encoding.UTF8.GetString(payload, pos + 1, payload[pos]);
                pos += 1 + payload[pos];
                var appId = Encoding.UTF8.GetString(payload, pos + 1, payload[pos]);
                pos += 1 + payload[pos];
                PlatformIds[platform] = appId;
            }
            var argumentsLength = (payload[pos] << 8) | payload[pos + 1];
            Arguments = Encoding.UTF8.GetString(payload, pos + 2, argumentsLength);
        }
    }
}
