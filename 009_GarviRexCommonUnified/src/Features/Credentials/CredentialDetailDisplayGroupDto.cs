/*
 * A titled group of credential data elements; DataElements starts as an empty list, not null,
 * unless it is reassigned.
 */
using System.Collections.Generic;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public class CredentialDetailDisplayGroupDto
    {
        public string GroupTitle { get; set; }

        public List<CredentialDataElementDto> DataElements { get; set; } = new List<CredentialDataElementDto>();
    }
}
