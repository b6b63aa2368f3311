/*
 * Generic search outcome: T may only be an enum type, and it is paired with a free-text message.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface ICredentialSearchResponse<T>
        where T: Enum
    {
        T SearchResponseType { get; set; }
        string SearchResponseMessage { get; set; }
    }
}
