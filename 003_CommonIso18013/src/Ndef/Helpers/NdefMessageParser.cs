/*
 * Turns NDEF data into readable text. ToConsole turns a hex string into bytes, parses them as an
 * NdefMessage and goes through its records. ParseTagContents walks the records of a message and
 * appends a description of each to a StringBuilder. It always writes the type name format, writes
 * the Id and type when they are present, and then adds details that depend on the record's
 * specialized type. Records it does not recognize are dumped as decimal, hex and ASCII.
 * ConvertTypeNameFormatToString supplies the label for the type name format.
 */
using NdefLibrary.Ndef;
using System;
using System.Text;

namespace Common.Iso18013.Ndef.Helpers
{
    public static class NdefMessageParser
    {
        public static void ToConsole(string hexString)
        {
            // The hex text is converted to bytes by NdefHelpers before NdefLibrary parses it. Text
            // that is not valid hex or not valid NDEF fails at this point.
            var newList = NdefMessage.FromByteArray(NdefHelpers.HexStringToByteArray(hexString));
            newList.ForEach(r =>
            {
            });
        }

        /// <summary>
        /// Appends to the builder it is given and returns that same builder, so several messages
        /// can be collected into one text in turn.
        /// </summary>
        private static StringBuilder ParseTagContents(NdefMessage ndefMessage, StringBuilder tagContents)
        {
            foreach (NdefRecord record in ndefMessage)
            {
                // The Id and type lines are written only for non-empty arrays and are decoded as
                // UTF-8. A record without an Id gets no Id line.
                if (record.Id != null && record.Id.Length > 0)
                {
                    tagContents.AppendFormat("+++++++ Id: {0}\n", Encoding.UTF8.GetString(record.Id, 0, record.Id.Length));
                }
                tagContents.AppendFormat("+++++++ Type name: {0}\n", ConvertTypeNameFormatToString(record.TypeNameFormat));

                if (record.Type != null && record.Type.Length > 0)
                {
                    tagContents.AppendFormat("+++++++ Record type: {0}\n", Encoding.UTF8.GetString(record.Type, 0, record.Type.Length));
                }

                // NdefLibrary reports which specialized record class fits this record. Each branch
                // below compares against one class and builds that class from the generic record
                // to read its fields.
                Type specializedType = record.CheckSpecializedType(true);
                if (specializedType == typeof(NdefMailtoRecord))
                {
                    NdefMailtoRecord mailtoRecord = new NdefMailtoRecord(record);

                    tagContents.Append("-> Mailto record\n");
                    tagContents.AppendFormat("Address: {0}\n", mailtoRecord.Address);
                    tagContents.AppendFormat("Subject: {0}\n", mailtoRecord.Subject);
                    tagContents.AppendFormat("Body: {0}\n", mailtoRecord.Body);
                }
                else if (specializedType == typeof(NdefUriRecord))
                {
                    NdefUriRecord uriRecord = new NdefUriRecord(record);

                    tagContents.Append("-> URI record\n");
                    tagContents.AppendFormat("URI: {0}\n", uriRecord.Uri);
                }
                else if (specializedType == typeof(NdefSpRecord))
                {
                    NdefSpRecord spRecord = new NdefSpRecord(record);

                    tagContents.Append("-> Smart Poster record\n");
                    tagContents.AppendFormat("URI: {0}", spRecord.Uri);
                    tagContents.AppendFormat("Titles: {0}", spRecord.TitleCount());
                    if (spRecord.TitleCount() > 1)
                    {
                        tagContents.AppendFormat("1. Title: {0}", spRecord.Titles[0].Text);
                    }
                    tagContents.AppendFormat("Action set: {0}", spRecord.ActionInUse());
                }
                else if (specializedType == typeof(NdefLaunchAppRecord))
                {
                    NdefLaunchAppRecord laRecord = new NdefLaunchAppRecord(record);

                    tagContents.Append("-> LaunchApp record" + Environment.NewLine);
                    // The arguments line is left out when the arguments are null or empty.
                    if (!String.IsNullOrEmpty(laRecord.Arguments))
                    {
                        tagContents.AppendFormat("Arguments: {0}\n", laRecord.Arguments);
                    }

                    if (laRecord.PlatformIds != null)
                    {
                        foreach (var pair in laRecord.PlatformIds)
                        {
                            // Each platform and app ID line is written only when its own value is
                            // not null, so a pair can produce one line, both lines or neither.
                            if (pair.Key != null)
                            {
                                tagContents.AppendFormat("Platform: {0}\n", pair.Key);
                            }

                            if (pair.Value != null)
                            {
                                tagContents.AppendFormat("App ID: {0}\n", pair.Value);
                            }
                        }
                    }
                }
                else if (specializedType == typeof(NdefHandoverSelectRecord))
                {
                    // Shows the handover version as major.minor, for example "1.5". Carrier
                    // details appear only when there is at least one alternative carrier record.
                    NdefHandoverSelectRecord hsRecord = new NdefHandoverSelectRecord(record);
                    tagContents.AppendFormat("+++++++ Handover Version: {0}.{1}\n", hsRecord.HandoverVersion.Major, hsRecord.HandoverVersion.Minor);
                    if (hsRecord.HandoverAlternativeCarrierRecords.Count > 0)
                    {
                        tagContents.AppendFormat("+++++++ Alternative Carrier Record Count: {0}\n", hsRecord.HandoverAlternativeCarrierRecords.Count);
                        hsRecord.HandoverAlternativeCarrierRecords.ForEach(c =>
                        {
                            tagContents.AppendFormat("+++++++ Carrier Record Power State: {0}\n", c.CarrierPowerState);
                            // BitConverter.ToString formats bytes as dash-separated hex pairs. For
                            // example, a reference of { 0x30, 0x31 } is shown as "30-31".
                            tagContents.AppendFormat("+++++++ Carrier Data Record (hex string): {0}\n", BitConverter.ToString(c.CarrierDataReference));
                            c.AuxiliaryDataReferenceList.ForEach(a =>
                            {
                                tagContents.AppendFormat("+++++++ Auxiliary Data Reference (hex string): {0}\n", BitConverter.ToString(a));
                            });
                        });
                    }
                }
                else
                {
                    // Shows the raw payload in three forms. For example, a payload of { 0x41, 0x42
                    // } prints as "65,66", then "41-42", then "AB".
                    tagContents.Append("NDEF record not currently supported by this parser" + Environment.NewLine);
                    tagContents.AppendFormat("+++++++ Record Payload ({0} bytes): {1}\n", record.Payload.Length, string.Join(",", record.Payload));
                    tagContents.AppendFormat("+++++++ Record Payload (hex): {0}\n", BitConverter.ToString(record.Payload));
                    tagContents.AppendFormat("+++++++ Record Payload (string): {0}\n", Encoding.ASCII.GetString(record.Payload));
                }
            }

            return tagContents;
        }

        /// <summary>
        /// Turns the record's type name format into a readable label. Values outside the named
        /// cases fall to the default.
        /// </summary>
        private static String ConvertTypeNameFormatToString(NdefRecord.TypeNameFormatType tnf)
        {
            switch (tnf)
            {
                case NdefRecord.TypeNameFormatType.Empty:
                    return "Empty NDEF record (does not contain a payload)";
                case NdefRecord.TypeNameFormatType.NfcRtd:
                    return "NFC RTD Specification";
                case NdefRecord.TypeNameFormatType.Mime:
                    return "RFC 2046 (Mime)";
                case NdefRecord.TypeNameFormatType.Uri:
                    return "RFC 3986 (Url)";
                case NdefRecord.TypeNameFormatType.ExternalType:
                    return "External type name";
                case NdefRecord.TypeNameFormatType.Unknown:
                    return "Unknown record type; should be treated similar to content with MIME type 'application/octet-stream' without further context";
                case NdefRecord.TypeNameFormatType.Unchanged:
                    return "Unchanged (partial record)";
                case NdefRecord.TypeNameFormatType.Reserved:
                    return "Reserved";
                default:
                    return "Unknown";
            }
        }
    }
}
