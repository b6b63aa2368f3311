/*
 * Collects per-scope data for a VerifyYou result. AddWithCheck appends an entry only when the
 * decoded message's scope flags include the requested scope, so the list ends up holding just the
 * data that the code's scopes allow.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Features.VerifyYou
{
    public class VerifyYouContract
    {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Starts as an empty list, not null, so AddWithCheck can append straight away.
        /// </summary>
        public List<VerifyYouScopeData> ScopeData { get; set; } = new List<VerifyYouScopeData>();
        public DornetoCredentialType CredentialType { get; set; }

        public void AddWithCheck(DecodedVerifyYouMessage decodedResult, VerifyYouDataScopes scopeToMatch, string dataToAdd)
        {

            // HasFlag is true only when every bit of scopeToMatch is set. A combined scope
            // therefore needs all of its bits, and a zero-valued scope always matches.
            if (decodedResult.VerifyYouDataScopesFlags.HasFlag(scopeToMatch)) {
                ScopeData.Add(new VerifyYouScopeData {
                    ScopeData = dataToAdd,
                    Scope = scopeToMatch
                });
            }
        }

        /// <summary>
        /// This overload calls dataToAdd only when the scope matches, so the value is never built
        /// for a scope the code does not grant.
        /// </summary>
        public void AddWithCheck(DecodedVerifyYouMessage decodedResult, VerifyYouDataScopes scopeToMatch, Func<string> dataToAdd)
        {

            if (decodedResult.VerifyYouDataScopesFlags.HasFlag(scopeToMatch)) {
                ScopeData.Add(new VerifyYouScopeData {
                    ScopeData = dataToAdd(),
                    Scope = scopeToMatch
                });
            }
        }

    }


    public class VerifyYouScopeData
    {
        public VerifyYouDataScopes Scope { get; set; }
        public string ScopeData { get; set; }
    }
}
