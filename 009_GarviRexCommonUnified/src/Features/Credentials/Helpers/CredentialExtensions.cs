/*
 * Produces copies of credentials with named data elements removed, both from the top-level element
 * list and from each detail display group, while the other fields are copied across. The list
 * version applies the same filter to every credential.
 */
using System.Collections.Generic;
using System.Linq;

namespace GarviRex.Common.Unified.Features.Credentials.Helpers
{
    public static class CredentialExtensions
    {
        public static List<CredentialDto> GetCredentialListWithoutElements(
            this List<CredentialDto> credentialDtos, 
            params string[] ignoredElements)
        {
            return credentialDtos.Select(x => x.GetCredentialWithoutElements(ignoredElements)).ToList();
        }

        public static CredentialDto GetCredentialWithoutElements(
            this CredentialDto credentialDto,
            params string[] ignoredElements)
        {
            // Matching is exact and case-sensitive: ignoring "Action" removes an element named
            // "Action" but keeps one named "action".
            bool Filter(CredentialDataElementDto x) => !ignoredElements.Contains(x.Name);

            // Elements is filtered without a null check, so a null Elements throws, while null
            // display groups or null group elements stay null.
            var result = new CredentialDto
            {
                ReferenceId = credentialDto.ReferenceId,
                Type = credentialDto.Type,
                Number = credentialDto.Number,
                Ownership = credentialDto.Ownership,
                CredentialSearchResultType = credentialDto.CredentialSearchResultType,
                Elements = credentialDto.Elements.Where(Filter).ToList(),
                DetailDisplayGroups = credentialDto.DetailDisplayGroups?.Select(x => new CredentialDetailDisplayGroupDto
                {
                    GroupTitle = x.GroupTitle,
                    DataElements = x.DataElements?.Where(Filter).ToList()
                }).ToList()
            };

            return result;
        }
    }
}
