/*
 * Builds a popup that reports the result of reading an mDL. It takes the first document of the mDL
 * doc type from the offline response and turns its authenticity failures and trust result into
 * failure and warning messages. It then adds a status row, an issuer row and rows for recognised
 * ISO and AAMVA data elements, each group in configured sort order. Row icon and colours are
 * chosen from whether any failure or warning exists, so both lists are fully filled before the
 * first row is added. When the page appears, a sound plays if there are failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Common.Cbor;
using Common.Iso18013.Certificates;
using Common.Iso18013.OfflineRetrieval;
using Common.Iso18013.OfflineRetrieval.Response;
using Common.Iso18013.SessionManagers.Reader;
using GarviRex.Common.Unified.Extensions;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Resource.Helpers;

namespace GarviRex.Forms.Controls.Popups
{
    public class MdlPopup : Popup
    {
        /// <summary>
        /// Messages that mark the read as failed; any entry here switches every later styled row to
        /// warning style and makes OnAppearing play the invalid sound.
        /// </summary>
        private readonly List<string> failures;
        /// <summary>
        /// Non-fatal messages; they give rows caution style, but only while there are no failures.
        /// </summary>
        private readonly List<string> warnings;

        public MdlPopup(string automationId,
            string headerText,
            IReadResponse offlineResponse) : base(automationId, headerText)
        {
            failures = new List<string>();
            warnings = new List<string>();

            // With no document of this doc type the constructor stops here, so both lists stay
            // empty, no rows are added by this class and no sound plays.
            var mdl = offlineResponse.DeviceResponse.Documents.FirstOrDefault(x => x.DocType == "org.iso.18013.5.1.mDL");

            if (mdl == null) { return; }

            // Each reported failure adds one message, so duplicates give duplicate rows; values
            // without a case of their own are shown by their enum name.
            foreach (var failure in offlineResponse.AuthenticityFailures)
            {
                switch (failure)
                {
                    case AuthenticityFailures.DocumentSigningFailed:
                        failures.Add("mDL verification failed");
                        break;

                    case AuthenticityFailures.TamperedDocument:
                        failures.Add("mDL tampered with");
                        break;

                    case AuthenticityFailures.InvalidMacOrSignature:
                        failures.Add("mDL authenticity failed");
                        break;

                    default:
                        failures.Add($"mDL {failure}");
                        break;
                }
            }

            var trustResult = offlineResponse.TrustResult;

            // Only one trust error is examined, and a failed revocation check is the only one
            // downgraded to a warning; a null error adds nothing.
            if (trustResult.TrustError == TrustError.FailedToCheckIfRevoked)
            {
                warnings.Add("Could not check online for revocation, this may not be a problem");
            }
            else if (trustResult.TrustError == TrustError.NotTrusted)
            {
                failures.Add("mDL not trusted");
            }
            else if (trustResult.TrustError == TrustError.CertificateRevoked)
            {
                failures.Add("mDL Revoked");
            }
            else if (trustResult.TrustError == TrustError.UnknownIssuer)
            {
                failures.Add("Unknown mDL issuer");
            }
            else if (trustResult.TrustError != null)
            {
                failures.Add($"mDL Error: {trustResult.TrustError}");
            }

            // Rows are added only after both lists are complete, so all of these rows get the same
            // style, with failures listed before warnings.
            foreach (var failure in failures)
            {
                AddTextResult(failure);
            }

            foreach (var warning in warnings)
            {
                AddTextResult(warning);
            }

            // The status row appears only for a clean read; a test-only authority gets a caution
            // row built by hand, because AddTextResult would style it as valid with both lists
            // empty.
            if (!failures.Any() && !warnings.Any())
            {
                if (trustResult.AuthorityInfo?.IsTestOnly == true)
                {
                    AddView(new VerifyYouOptionResultView
                    {
                        Text = "TEST ONLY - test pass",
                        Icon = "verifyYouCaution",
                        RowColor = Colors.VerifyYouCaution,
                        TextColor = Colors.VerifyYouCautionText
                    });
                }
                else
                {
                    AddTextResult("mDL Valid");
                }
            }

            // The issuer row is added whatever the outcome and takes the current failure, warning
            // or valid style.
            if (trustResult.AuthorityInfo?.FriendlyName != null)
            {
                AddTextResult($"mDL issued by:{Environment.NewLine}{trustResult.AuthorityInfo?.FriendlyName}");
            }

            // A missing namespace becomes an empty item set so the query yields nothing; elements
            // whose identifier has no known config are dropped, and the rest are ordered by
            // SortOrder.
            var mDlIssuer = mdl.IssuerSigned.NameSpaces.MdlDataElements ?? new IsoIssuerSignedItems();
            var mDlElements = (from x in mDlIssuer.SignedItems
                               select new { DataElement = x, KnownItem = KnownDataElements.IsoElements.FirstOrDefault(y => y.Key == x.ElementIdentifier) })
                    .Where(x => x.KnownItem != null)
                    .OrderBy(x => x.KnownItem.SortOrder);

            // The AAMVA namespace is filtered and sorted the same way against its own list of
            // known elements.
            var aamva = mdl.IssuerSigned.NameSpaces.AamvaDataElements ?? new AamvaIssuerSignedItems();
            var aamvaElements = (from x in aamva.SignedItems
                                 select new { DataElement = x, KnownItem = KnownDataElements.AamvaElements.FirstOrDefault(y => y.Key == x.ElementIdentifier) })
                    .Where(x => x.KnownItem != null)
                    .OrderBy(x => x.KnownItem.SortOrder);

            // Concat puts every ISO element ahead of every AAMVA element; Distinct compares the
            // anonymous pairs by their DataElement and KnownItem values, so only matching pairs
            // are removed.
            foreach (var el in mDlElements.Concat(aamvaElements).Distinct())
            {
                AddElement(el.DataElement, el.KnownItem);
            }
        }

        /// <summary>
        /// Runs each time the popup appears, so the sound repeats on every reappearance while
        /// failures exist.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (failures.Any())
            {
                SoundEffects.Invalid(1, 1000);
            }
        }

        /// <summary>
        /// Gives some identifiers special formatting; for those cases a value of an unexpected type
        /// adds no row, except birth_date, which still falls back to the raw value row.
        /// </summary>
        private void AddElement(IIssuerSignedItem dataElement,
            KnownDataElementConfig knownItem)
        {
            switch (dataElement.ElementIdentifier)
            {
                case "portrait":
                case "signature_usual_mark":
                    // The stream factory creates a new MemoryStream over the same bytes on each
                    // call, so the image can be loaded more than once.
                    if (dataElement.ElementValue is byte[] imageBytes)
                    {
                        AddView(new VerifyYouImageResultView
                        {
                            ImageSource = ImageSource.FromStream(() => new System.IO.MemoryStream(imageBytes))
                        });
                    }
                    break;

                // Each privilege becomes its own row showing only its category code.
                case "driving_privileges":
                    if (dataElement.ElementValue is List<DrivingPrivilege> privileges)
                    {
                        foreach (var p in privileges)
                        {
                            AddTextResult($"Class: {Environment.NewLine}{p.CategoryCode}");
                        }
                    }

                    break;

                case "birth_date":
                    {
                        // Stays null when the value is neither date type, and then only the raw
                        // value row is added.
                        string coarseAge = null;
                        if (dataElement.ElementValue is Iso18013DateOnly birthDate)
                        {
                            // A date-only value is UTC midnight, so its UTC date is the birth date
                            // the coarse age is counted from in the local time zone.
                            coarseAge = birthDate.Date.UtcDateTime.GetCoarseAge(TimeZoneInfo.Local);
                        }
                        else if (dataElement.ElementValue is DateTimeOffset birthDateTime)
                        {
                            coarseAge = birthDateTime.UtcDateTime.GetCoarseAge(TimeZoneInfo.Local);
                        }

                        // The raw birth date row always comes before the coarse age row.
                        AddRawValue(dataElement, knownItem);
                        if (!string.IsNullOrWhiteSpace(coarseAge))
                        {
                            AddCoarseAgeScope(coarseAge);
                        }

                        break;
                    }

                case "height":
                    if (dataElement.ElementValue is uint height)
                    {
                        // Converts centimetres to whole feet, then turns the remaining centimetres
                        // into rounded inches; for example, 180 gives 5.905 feet, so 5 feet,
                        // leaving 27.6 cm, which rounds to 11 inches, shown as 5'11".
                        var feet = Math.Floor(0.032808398950131 * height);
                        var inches = Math.Round(0.39370078740157 * (height - (feet / 0.032808398950131)));
                        AddTextResult($"Height: {Environment.NewLine}{feet}'{inches}\"");
                    }

                    break;

                case "weight":
                    if (dataElement.ElementValue is uint weight)
                    {
                        // Converts kilograms to pounds, rounded to a whole number; for example, 70
                        // becomes 154.32, shown as 154lbs.
                        var lbs = Math.Round(2.2046226218488 * weight);
                        AddTextResult($"Weight: {Environment.NewLine}{lbs}lbs");
                    }

                    break;

                case "sex":
                    if (dataElement.ElementValue is uint sex)
                    {
                        // Codes 0, 1, 2 and 9 get labels, and any other code is shown as its
                        // number.
                        var value = sex switch
                        {
                            0 => "Not Known",
                            1 => "Male",
                            2 => "Female",
                            9 => "N/A",
                            _ => sex.ToString(),
                        };
                        AddTextResult($"Sex: {Environment.NewLine}{value}");
                    }

                    break;

                default:
                    AddRawValue(dataElement, knownItem);
                    break;
            }
        }

        private void AddRawValue(IIssuerSignedItem dataElement,
            KnownDataElementConfig knownItem)
        {
            // Only string, date-only, DateTimeOffset and uint values produce a row; values of any
            // other type are skipped without a message.
            switch (dataElement.ElementValue)
            {
                case string vString:
                    AddTextResult($"{knownItem.HumanizedDescription}: {Environment.NewLine}{vString}");
                    break;

                case Iso18013DateOnly vSDateOnly:
                    AddTextResult($"{knownItem.HumanizedDescription}: {Environment.NewLine}{vSDateOnly}");
                    break;

                case DateTimeOffset vSDateTimeOffset:
                    // Only the date part of the offset value is shown, formatted as
                    // year-month-day.
                    AddTextResult($"{knownItem.HumanizedDescription}: {Environment.NewLine}{vSDateTimeOffset:yyyy-MM-dd}");
                    break;

                case uint vNumber:
                    AddTextResult($"{knownItem.HumanizedDescription}: {Environment.NewLine}{vNumber}");
                    break;
            }
        }

        private void AddTextResult(string text)
        {
            // The style is decided when the row is created, with failures taking priority over
            // warnings and warnings over valid.
            AddView(new VerifyYouOptionResultView
            {
                Text = text,
                Icon = failures.Any() ? "verifyYouWarning" : warnings.Any() ? "verifyYouCaution" : "verifyYouValid",
                RowColor = failures.Any() ? Colors.VerifyYouWarning : warnings.Any() ? Colors.VerifyYouCaution : Colors.VerifyYouValid,
                TextColor = failures.Any() ? Colors.VerifyYouWarningText : warnings.Any() ? Colors.VerifyYouCautionText : Colors.VerifyYouValidText
            });
        }

        /// <summary>
        /// Failures or warnings override any age-based style; otherwise "Over 21" and "Over 25" are
        /// shown as valid, "Under 21" as caution, and any other non-empty text as warning.
        /// </summary>
        private void AddCoarseAgeScope(string coarseAge)
        {
            var coarseAgeRow = new VerifyYouOptionResultView
            {
                Text = coarseAge
            };
            if (failures.Any())
            {
                coarseAgeRow.Icon = "verifyYouWarning";
                coarseAgeRow.RowColor = Colors.VerifyYouWarning;
                coarseAgeRow.TextColor = Colors.VerifyYouWarningText;
            }
            else if (warnings.Any())
            {
                coarseAgeRow.Icon = "verifyYouCaution";
                coarseAgeRow.RowColor = Colors.VerifyYouCaution;
                coarseAgeRow.TextColor = Colors.VerifyYouCautionText;
            }
            else if (coarseAge == "Over 21" || coarseAge == "Over 25")
            {
                coarseAgeRow.Icon = "verifyYouValid";
                coarseAgeRow.RowColor = Colors.VerifyYouValid;
                coarseAgeRow.TextColor = Colors.VerifyYouValidText;
            }
            else if (coarseAge == "Under 21")
            {
                coarseAgeRow.Icon = "verifyYouCaution";
                coarseAgeRow.RowColor = Colors.VerifyYouCaution;
                coarseAgeRow.TextColor = Colors.VerifyYouCautionText;
            }
            else if (!string.IsNullOrEmpty(coarseAge))
            {
                coarseAgeRow.Icon = "verifyYouWarning";
                coarseAgeRow.RowColor = Colors.VerifyYouWarning;
                coarseAgeRow.TextColor = Colors.VerifyYouWarningText;
            }

            // The row is added even if none of the branches set a style.
            AddView(coarseAgeRow);
        }
    }
}
