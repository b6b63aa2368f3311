/*
 * Contract for any credential that carries a Guid reference id.
 */
using System;

namespace GarviRex.Common.Features.Credentials.Domain
{
    public interface ICredential
    {
        Guid ReferenceId { get; set; }
    }
}
