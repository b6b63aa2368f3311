/*
 * Renders the outcome of a VerifyYou credential check as rows inside a Popup, built from the
 * VerifyYouContract passed to the constructor. When the page appears, AddVerificationResult adds,
 * in order, an error label if ErrorMessage is non-empty, the decoded portrait, a license-status
 * row or a caution row when no ValidLicenseCheck scope exists, then the remaining scopes sorted by
 * Scope. Each row's icon, colours and sound are chosen from the scope's text: license status
 * through LicenseStatusHelper.IsValid, coarse age by exact string match.
 */
using GarviRex.Forms.Controls.Labels;
using GarviRex.Forms.Controls.Views;
using GarviRex.Forms.Resource.Helpers;
using GarviRex.Common.Unified.Features.VerifyYou;
using GarviRex.Common.Unified.Helpers;
using GarviRex.Common.Unified.Features.Licenses;
using Xamarin.Forms;
using System;
using System.Linq;

namespace GarviRex.Forms.Controls.Popups
{
    public class VerifyYouPopup : Popup
    {
        /// <summary>
        /// Assigned once in the constructor; supplies the error text, credential type and scope
        /// list for every row.
        /// </summary>
        VerifyYouContract verificationResults;

        public VerifyYouPopup(string automationId, string headerText, VerifyYouContract verificationResults) : base(automationId, headerText)
        {
            this.verificationResults = verificationResults;
        }

        protected override void OnAppearing()
        {
            AddVerificationResult();
            base.OnAppearing();
        }

        void AddVerificationResult()
        {
            if (!string.IsNullOrEmpty(verificationResults.ErrorMessage))
            {
                RegularLabel vwVerifyYouResultError = new RegularLabel
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(20),
                    Text = verificationResults.ErrorMessage
                };
                AddView(vwVerifyYouResultError);
            }

            // FirstOrDefault keeps only the first portrait scope; any further portrait scopes are
            // shown nowhere, because the list below filters that scope out too.
            var photo = verificationResults.ScopeData.FirstOrDefault(x => x.Scope == VerifyYouDataScopes.DriversLicensePortrait);
            if (photo != null)
            {
                AddView(RenderLicensePortraitScope(photo));
            }

            // A missing ValidLicenseCheck scope produces the caution row, whose text says validity
            // cannot be confirmed and which also plays the invalid sound.
            var status = verificationResults.ScopeData.FirstOrDefault(x => x.Scope == VerifyYouDataScopes.ValidLicenseCheck);
            if (status != null)
            {
                AddView(RenderLicenseStatusScope(status));
            }
            else
            {
                AddView(RenderPhysicalLicenseStatusUnknown());
            }

            // All other scopes, duplicates included, in ascending Scope order; portrait and
            // license status were rendered above, so they are excluded here to avoid showing them
            // twice.
            var displayableFields = verificationResults.ScopeData.Where(x => x.Scope != VerifyYouDataScopes.DriversLicensePortrait)
                                                 .Where(x => x.Scope != VerifyYouDataScopes.ValidLicenseCheck)
                                                 .OrderBy(x => x.Scope)
                                                 .ToList();

            foreach (var data in displayableFields)
            {
                AddView(CreateVerifyYouResultsRow(data, verificationResults.CredentialType));
            }
        }

        /// <summary>
        /// Every row starts green with the valid icon; only the coarse-age scope can change that.
        /// The credential type is passed in but not used here.
        /// </summary>
        VerifyYouOptionResultView CreateVerifyYouResultsRow(VerifyYouScopeData scopeData, DornetoCredentialType credentialType)
        {
            var resultView = new VerifyYouOptionResultView
            {
                RowColor = Colors.VerifyYouValid,
                Icon = "verifyYouValid"
            };

            if (scopeData.Scope == VerifyYouDataScopes.CoarseAgeCheck)
            {
                RenderCoarseAgeScope(scopeData, resultView);
            }

            else
            {
                // Non-age scopes show their raw ScopeData text and keep the green valid styling
                // set above.
                resultView.Text = scopeData.ScopeData;
            }
            return resultView;
        }

        /// <summary>
        /// The noun follows CredentialType: a status string S renders as "S ID" for an
        /// IdentificationCard and "S License" for any other type. A status that
        /// LicenseStatusHelper.IsValid rejects gets warning colours and plays the invalid sound
        /// once.
        /// </summary>
        VerifyYouOptionResultView RenderLicenseStatusScope(VerifyYouScopeData scopeData)
        {
            var resultView = new VerifyYouOptionResultView
            {
                Text = scopeData.ScopeData + (verificationResults.CredentialType == DornetoCredentialType.IdentificationCard ? " ID" : " License"),
            };
            if (LicenseStatusHelper.IsValid(scopeData.ScopeData))
            {
                resultView.Icon = "verifyYouValid";
                resultView.RowColor = Colors.VerifyYouValid;
                resultView.TextColor = Colors.VerifyYouValidText;
            }
            else
            {
                resultView.Icon = "verifyYouWarning";
                resultView.RowColor = Colors.VerifyYouWarning;
                resultView.TextColor = Colors.VerifyYouWarningText;
                SoundEffects.Invalid(soundPlays: 1, delayBetweenPlays: 1000);
            }
            return resultView;
        }

        VerifyYouOptionResultView RenderPhysicalLicenseStatusUnknown()
        {
            var resultView = new VerifyYouOptionResultView();
            resultView.Text = "GarviRex is unable to confirm the real-time validity of this credential. The values below were read from information encoded in the physical credential.";
            resultView.Icon = "verifyYouCaution";
            resultView.RowColor = Colors.VerifyYouCaution;
            resultView.TextColor = Colors.VerifyYouCautionText;
            SoundEffects.Invalid(soundPlays: 1, delayBetweenPlays: 1000);
            return resultView;
        }

        VerifyYouImageResultView RenderLicensePortraitScope(VerifyYouScopeData scopeData)
        {
            // The base64 text is decoded inside the stream factory, so decoding happens when the
            // image loads and a new MemoryStream is made on each call; malformed base64 raises a
            // FormatException at that point.
            return new VerifyYouImageResultView
            {
                ImageSource = ImageSource.FromStream(() => new System.IO.MemoryStream(System.Convert.FromBase64String(scopeData.ScopeData)))
            };
        }

        void RenderCoarseAgeScope(VerifyYouScopeData scopeData, VerifyYouOptionResultView resultView)
        {
            resultView.Text = scopeData.ScopeData;

            // Matching is exact and case-sensitive: "Over 21" or "Over 25" is valid, "Under 21" is
            // caution, any other non-empty text is a warning, calling SoundEffects.Valid with 2, 3
            // or 4 respectively. Null or empty text keeps the default green valid style and plays
            // no sound.
            if (scopeData.ScopeData == "Over 21" || scopeData.ScopeData == "Over 25")
            {
                resultView.Icon = "verifyYouValid";
                resultView.RowColor = Colors.VerifyYouValid;
                resultView.TextColor = Colors.VerifyYouValidText;
                SoundEffects.Valid(2, 250);
            }
            else if (scopeData.ScopeData == "Under 21")
            {
                resultView.Icon = "verifyYouCaution";
                resultView.RowColor = Colors.VerifyYouCaution;
                resultView.TextColor = Colors.VerifyYouCautionText;
                SoundEffects.Valid(3, 250);
            }
            else if (!string.IsNullOrEmpty(scopeData.ScopeData))
            {
                resultView.Icon = "verifyYouWarning";
                resultView.RowColor = Colors.VerifyYouWarning;
                resultView.TextColor = Colors.VerifyYouWarningText;
                SoundEffects.Valid(4, 250);
            }
        }
    }
}
