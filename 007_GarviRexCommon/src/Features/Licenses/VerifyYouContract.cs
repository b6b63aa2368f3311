/*
 * Collects the data items released for a decoded VerifyYou request, plus an error message and a
 * credential type. Both AddWithCheck overloads add an entry only when the decoded scope flags
 * include the given scope.
 */
using System;
using System.Collections.Generic;
using GarviRex.Common.Features.VerifyYou;

namespace GarviRex.Common.Features.Licenses
{
    public class VerifyYouContract
    {
        public List<VerifyYouScopeData> ScopeData { get; set; } = new List<VerifyYouScopeData>();
        public string ErrorMessage { get; set; }
        public DornetoCredentialType CredentialType { get; set; }

        /// <summary>
        /// HasFlag needs every bit of scopeToMatch to be set: with flags A|B, scope B adds and
        /// scope C does not.
        /// </summary>
        public void AddWithCheck(DecodedVerifyYouMessage decodedResult, VerifyYouDataScopes scopeToMatch, string dataToAdd)
        {
            if (decodedResult.VerifyYouDataScopesFlags.HasFlag(scopeToMatch))
            {
                this.ScopeData.Add(new VerifyYouScopeData
                {
                    ScopeData = dataToAdd,
                    Scope = scopeToMatch
                });
            }
        }
        /// <summary>
        /// The delegate runs only on a match, so costly values are built only when needed.
        /// </summary>
        public void AddWithCheck(DecodedVerifyYouMessage decodedResult, VerifyYouDataScopes scopeToMatch, Func<string> dataToAdd)
        {
            if (decodedResult.VerifyYouDataScopesFlags.HasFlag(scopeToMatch))
            {
                this.ScopeData.Add(new VerifyYouScopeData
                {
                    ScopeData = dataToAdd(),
                    Scope = scopeToMatch
                });
            }
        }
    }

    /// <summary>
    /// One released data item with its scope.
    /// </summary>
    public class VerifyYouScopeData
    {
        public VerifyYouDataScopes Scope { get; set; }
        public string ScopeData { get; set; }
    }
}
