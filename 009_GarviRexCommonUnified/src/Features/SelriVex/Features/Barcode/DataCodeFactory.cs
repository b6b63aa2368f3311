/*
 * Builds the text of one data subfile, one element per call, from an owner-and-vehicle search
 * result. Each element is a code taken from the enum member's name, then its value, then a
 * newline, all written into a StringBuilder the caller passes in and keeps. Append finds the value
 * through WriteCodeData's switch, and AppendValue takes a value from the caller. Both go through
 * SafeWrite, which reports a blank value as missing. CompleteFile must be the last call, because
 * it turns the final newline into a carriage return.
 */
using GarviRex.Common.Unified.Extensions;
using GarviRex.Common.Unified.Features.SelriVex.Features.Integrations.IntellectualTechnology.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarviRex.Common.Unified.Features.SelriVex.Features.Barcode
{
    /// <summary>
    /// From https://www.pdf417.com/wp-content/uploads/2019/06/AAMVADLID6.0.pdf
    /// </summary>
    public class DataCodeFactory
    {
        /// <summary>
        /// The caller's builder. Append, AppendValue and CompleteFile all write into it, so
        /// elements appear in the order of the calls.
        /// </summary>
        private readonly StringBuilder subFile;
        /// <summary>
        /// The search result that every value comes from. It may be null, and Append then writes
        /// each element with an empty value.
        /// </summary>
        private readonly IntellectualTechnologySearchResponseDto certificateInfo;

        /// <summary>
        /// No checks are done here. A null subFile only fails at the first write.
        /// </summary>
        public DataCodeFactory(StringBuilder subFile, IntellectualTechnologySearchResponseDto certificateInfo)
        {
            this.subFile = subFile;
            this.certificateInfo = certificateInfo;
        }

        /// <summary>
        /// Each element is built in a local builder first, so that an optional element with no data
        /// can be dropped whole. Every case in WriteCodeData returns null, so the result is null
        /// unless the code has no case, in which case it throws.
        /// </summary>
        public object Append(DataCodeType codeType, bool useAlt = false, bool optional = false)
        {
            var sw = new StringBuilder();
            // The "G" format gives the enum member's name, so DataCodeType.RAG writes "RAG" as the
            // element code.
            sw.Append(codeType.ToString("G"));

            object result;
            var dataFound = false;

            // With no search result, dataFound stays false, so an optional element is skipped and
            // a required one is written as the bare code.
            if(certificateInfo == null)
            {
                result = null;
                sw.Append("");
            }
            else
            {
                result = WriteCodeData(sw, codeType, useAlt, out dataFound);
            }

            // The newline ends the element. CompleteFile later relies on the last element ending
            // with this character.
            sw.Append('\n');

            // Required elements are always written, even when empty. Optional ones are written
            // only when SafeWrite found a non-blank value.
            if(!optional || dataFound)
            {
                subFile.Append(sw);
            }
            

            return result;
        }

        /// <summary>
        /// Maps one element code to its value in the search result and appends it to sw. dataFound
        /// is set by the SafeWrite call in each case. The optional value is sent to NameTruncate
        /// with a predicate that sets the field's length limit. useAlt only affects NAA and NAE.
        /// </summary>
        private object WriteCodeData(StringBuilder sw, DataCodeType codeType, bool useAlt, out bool dataFound)
        {
            switch (codeType)
            {
                #region Vehicle REG 

                case DataCodeType.RBB:
                    {
                        // This code is in the switch, but it always writes an empty value, so it
                        // counts as missing.
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.RAG:
                    {
                        // The parse result is ignored. On a null or unparsable date the out value
                        // is DateTime.MinValue, so "00010101" is written and counted as found.
                        DateTime.TryParse(certificateInfo.Data?.Vehicle?.ExpirationDate, out var expirationDateParsed);
                        SafeWrite(sw, expirationDateParsed.ToString("yyyyMMdd"), out dataFound);
                        return null;
                    }
                case DataCodeType.RAM:
                    {
                        // The plate number here gets a limit of 9, while VBA gets a limit of 15
                        // for the same source value.
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.LicensePlateNumber?.NameTruncate(x => x.Length <= 9), out dataFound);
                        return null;
                    }
                case DataCodeType.RBD:
                    {
                        // The owner name is split on single spaces, and the last word is taken.
                        // For "John Q Smith" this writes "Smith". With no name, the one-element
                        // fallback yields an empty value, so the element counts as missing.
                        var names = certificateInfo.Data?.Owner?.Name?.Split(' ') ?? new[] { string.Empty };

                        SafeWrite(sw, names.Last()?.NameTruncate(x => x.Length <= 40), out dataFound);
                        return null;
                    }
                case DataCodeType.RBE:
                    {
                        // With no name, the fallback has two empty entries, so that removing one
                        // still leaves something to join. The join then gives "" and the element
                        // is not found.
                        var names = certificateInfo.Data?.Owner?.Name?.Split(' ')?.ToList() ?? new List<string> { string.Empty, string.Empty };
                        // List.Remove deletes the first element equal to the last word. For "John
                        // Q Smith" this leaves "John Q", but for "Smith John Smith" it leaves
                        // "John Smith". A one-word name leaves an empty list and an empty value.
                        names.Remove(names.Last());

                        // The remaining words are joined back with single spaces, so double spaces
                        // in the source become empty entries and are kept as doubled spaces.
                        var resultValue = string.Join(" ", names)?.NameTruncate(x => x.Length <= 80);

                        SafeWrite(sw, resultValue, out dataFound);

                        return null;
                    }
                case DataCodeType.RBI:
                    {
                        SafeWrite(sw, certificateInfo.Data?.Owner?.Address?.NameTruncate(x => x.Length <= 35), out dataFound);
                        return null;
                    }
                case DataCodeType.RBK:
                    {
                        // CityState is split the same way as the name. For "San Jose CA"
                        // everything but the last word gives "San Jose", and RBL takes "CA".
                        var cityNames = certificateInfo.Data?.Owner?.CityState?.Split(' ')?.ToList() ?? new List<string> { string.Empty, string.Empty };
                        cityNames.Remove(cityNames.Last());
                        var resultValue = string.Join(" ", cityNames)?.NameTruncate(x => x.Length <= 20);

                        SafeWrite(sw, resultValue, out dataFound);
                        
                        return null;
                    }
                case DataCodeType.RBL:
                    {
                        // The last space-separated word of CityState is used as the state, so "San
                        // Jose CA" gives "CA".
                        var state = certificateInfo.Data?.Owner?.CityState?.Split(' ') ?? new[] { string.Empty }; ;

                        SafeWrite(sw, state.Last()?.NameTruncate(x => x.Length <= 2), out dataFound);
                        return null;
                    }
                case DataCodeType.RBM:
                    {
                        SafeWrite(sw, certificateInfo.Data?.Owner?.Zip?.NameTruncate(x => x.Length <= 11), out dataFound);
                        return null;
                    }
                case DataCodeType.VAD://VIN
                    {
                        SafeWrite(sw, certificateInfo.Data?.VIN?.NameTruncate(x => x.Length <= 17), out dataFound);
                        return null;
                    }
                case DataCodeType.VAK://Make
                    {
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.Make?.NameTruncate(x => x.Length <= 4), out dataFound);
                        return null;
                    }
                case DataCodeType.VAL://Year
                    {
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.Year?.NameTruncate(x => x.Length <= 4), out dataFound);
                        return null;
                    }
                case DataCodeType.VAO://Body Style
                    {
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.BodyStyle?.NameTruncate(x => x.Length <= 2), out dataFound);
                        return null;
                    }
                case DataCodeType.RBT:
                    {
                        // Uses the same expiration date and the same MinValue fallback as RAG.
                        DateTime.TryParse(certificateInfo.Data?.Vehicle?.ExpirationDate, out var expirationDateParsed);
                        SafeWrite(sw, expirationDateParsed.ToString("yyyyMMdd"), out dataFound);
                        return null;
                    }
                case DataCodeType.RBU:
                    {
                        SafeWrite(sw, certificateInfo.Data?.TransactionInfo?.StickerNR?.NameTruncate(x => x.Length <= 20), out dataFound);
                        return null;
                    }
                case DataCodeType.VBD:
                    {
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.Color?.NameTruncate(x => x.Length <= 3), out dataFound);
                        return null;
                    }
                case DataCodeType.VAA://Plate type
                    {
                        // Like the other codes that pass string.Empty, this one is accepted by the
                        // switch but never finds data. With optional set it is dropped from the
                        // subfile.
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAB://Plate Expiration date
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAC://Weight
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAE://Status
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAF://Region
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAG://Region
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAH://Body Type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAI://Fuel Type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAJ://Cyclinders
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAM://Engine Size
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAN://Axles
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAP://Title Type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAQ://Registration Type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAR://Title Num
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAS://Finance Id
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAT://Multiple lien holders
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAU://US Federal taxes paid #
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAV://Vehicle Operator Type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAW://Type of transaction
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAX://Weight Domestic
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAY://weight Foreign
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VAZ://Reciprocal/Interjurisdiction code
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VBA://License Plate number
                    {
                        // The same plate source as RAM, but with a limit of 15.
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.LicensePlateNumber?.NameTruncate(x => x.Length <= 15), out dataFound);
                        return null;
                    }
                case DataCodeType.VBB://int temp trailer permit issue date
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.VBC://Int temp Trailer permit expiration
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                #endregion

                #region trailer registration
                case DataCodeType.TAC://Trailer Title type
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.TAA:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.TAV:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.TAF:
                    {
                        // The odometer is written as the stored string with a limit of 12, not
                        // parsed as a number.
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.Odometer?.NameTruncate(x => x.Length <= 12), out dataFound);
                        return null;
                    }
                case DataCodeType.TAU:
                    {
                        // The parse result is ignored, as with the expiration date. A missing or
                        // bad purchase date writes "00010101" and counts as found.
                        DateTime.TryParse(certificateInfo.Data?.Vehicle?.PurchaseDate, out var purchasedDateParsed);
                        SafeWrite(sw, purchasedDateParsed.ToString("yyyyMMdd"), out dataFound);
                        return null;
                    }
                #endregion 

                #region Name and Address

                case DataCodeType.NAA://Para or Given name
                    {
                        // With useAlt the element is written empty, so callers can emit the code
                        // without the owner's name.
                        if (useAlt)
                        {
                            SafeWrite(sw, string.Empty, out dataFound);
                            return null;
                        }

                        // Gives the same value as RBD: the last word of the owner name, with a
                        // limit of 40.
                        var names = certificateInfo.Data?.Owner?.Name?.Split(' ') ?? new[] { string.Empty };

                        SafeWrite(sw, names.Last()?.NameTruncate(x => x.Length <= 40), out dataFound);
                        return null;
                    }
                case DataCodeType.NAE://name suffix
                    {
                        if (useAlt)
                        {
                            SafeWrite(sw, string.Empty, out dataFound);
                            return null;
                        }

                        // Gives the same value as RBE: every word except the first match of the
                        // last word, joined with spaces, with a limit of 80.
                        var names = certificateInfo.Data?.Owner?.Name?.Split(' ')?.ToList() ?? new List<string> { string.Empty, string.Empty };
                        names.Remove(names.Last());

                        var resultValue = string.Join(" ", names)?.NameTruncate(x => x.Length <= 80);

                        SafeWrite(sw, resultValue, out dataFound);
                        return null;
                    }
                case DataCodeType.NAR:
                    {
                        SafeWrite(sw, certificateInfo.Data?.Owner?.Address?.NameTruncate(x => x.Length <= 35), out dataFound);
                        return null;
                    }
                case DataCodeType.NAT:
                    {
                        // Same as RBK: everything in CityState except the last word, with a limit
                        // of 20.
                        var cityNames = certificateInfo.Data?.Owner?.CityState?.Split(' ')?.ToList() ?? new List<string> { string.Empty, string.Empty };
                        cityNames.Remove(cityNames.Last());
                        var resultValue = string.Join(" ", cityNames)?.NameTruncate(x => x.Length <= 20);
                        SafeWrite(sw, resultValue, out dataFound);
                        return null;
                    }
                case DataCodeType.NAU:
                    {
                        // Same as RBL: the last word of CityState, with a limit of 2.
                        var state = certificateInfo.Data?.Owner?.CityState?.Split(' ') ?? new[] { string.Empty }; ;

                        SafeWrite(sw, state.Last()?.NameTruncate(x => x.Length <= 2), out dataFound);
                        return null;
                    }
                case DataCodeType.NAV://postal code
                    {
                        SafeWrite(sw, certificateInfo.Data?.Owner?.Zip?.NameTruncate(x => x.Length <= 11), out dataFound);
                        return null;
                    }
                case DataCodeType.TAG://Croos streeet
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.TAW://is this vehicile new or used?
                    {
                        // The stored value is passed on with a one-character limit.
                        SafeWrite(sw, certificateInfo.Data?.Vehicle?.NewOrUsed?.NameTruncate(x => x.Length <= 1), out dataFound);
                        return null;
                    }

                #region Not supported
                case DataCodeType.NAB:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAC:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAD:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAF:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAG:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAH: //Owner FirstMidLastNames
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAS:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAM:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAN:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAO:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAP:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAQ:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAX:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NAY:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NBA:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                case DataCodeType.NBB:
                    {
                        SafeWrite(sw, string.Empty, out dataFound);
                        return null;
                    }
                #endregion
                #endregion
                default:
                    {
                        // Any enum member without a case ends up here. Append does not catch this,
                        // so nothing is written to the subfile for that call.
                        throw new Exception("Unknown code type: " + codeType.ToString());
                    }
            }
        }

        /// <summary>
        /// Writes a date as MMddyyyy, and reports it as missing when it is null or within 22 years
        /// of either end of the DateTime range. For example, the default DateTime, 0001-01-01, is
        /// not after 0023-01-01, so it writes nothing and dataFound is false.
        /// </summary>
        private static void SafeWriteDate(StringBuilder sw, DateTime? date, out bool dataFound)
        {
            // The 22-year margins also reject the MinValue that a failed DateTime.TryParse
            // produces.
            if (!date.HasValue || date <= DateTime.MinValue.AddYears(22) || date >= DateTime.MaxValue.AddYears(-22))
            {
                sw.Append("");
                dataFound = false;
                return;
            }

            sw.Append(date.Value.ToString("MMddyyyy"));

            dataFound = true;
        }

        /// <summary>
        /// The one place where values are emitted and judged. Null, empty or whitespace-only values
        /// count as missing and are replaced by none, or by "" when none is null. Any other value
        /// is written unchanged. padTo defaults to 0, and PadRight(0) leaves the text as it is.
        /// </summary>
        private static void SafeWrite(StringBuilder sw, string value, out bool dataFound, string none = null, int? padTo = 0)
        {
            var writeValue = string.Empty;
            
            // A value of only spaces, such as "   ", is treated as missing and is not written.
            if (string.IsNullOrWhiteSpace(value))
            {
                dataFound = false;
                writeValue = none ?? "";
            }
            else
            {
                dataFound = true;
                writeValue = value;
            }

            // A positive padTo pads with trailing spaces up to that width, so "AB" with padTo 5
            // becomes "AB   ". Longer values are not cut.
            if (padTo != null && padTo.HasValue)
            {
                writeValue = writeValue.PadRight(padTo.Value, ' ');
            }
            
            sw.Append(writeValue);
        }

        /// <summary>
        /// Writes an element with a value chosen by the caller, skipping the search-result lookup.
        /// Unlike Append, there is no optional flag, so an empty value still produces the code and
        /// its newline.
        /// </summary>
        public void AppendValue(DataCodeType codeType, string value)
        {
            subFile.Append(codeType.ToString("G"));
            // The found flag is discarded because the element is written either way.
            SafeWrite(subFile, value, out var _);
            subFile.Append('\n');
        }

        /// <summary>
        /// Must be called after the last element and only once. Calling it on an empty builder
        /// throws because the index would be -1. Anything appended afterwards would follow the
        /// carriage return.
        /// </summary>
        public void CompleteFile()
        {
            // The last character is the newline that ended the final element, and it is
            // overwritten with a carriage return. A subfile that ends "VAD1234\n" becomes
            // "VAD1234\r".
            subFile[subFile.Length - 1] = '\r';
        }
    }
}
