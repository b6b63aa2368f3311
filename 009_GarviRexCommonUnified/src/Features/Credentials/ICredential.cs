/*
 * Minimal stored-credential contract: a reference id and whether it belongs to the user or a
 * dependent.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface ICredential
    {
        Guid ReferenceId { get; set; }
        Ownership Ownership { get; set; }
    }

}
