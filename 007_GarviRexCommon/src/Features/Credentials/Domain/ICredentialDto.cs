/*
 * Credential transfer shape: an optional Guid reference, a number, a kind, an ownership and its
 * list of data elements.
 */
using System;
using System.Collections.Generic;

namespace GarviRex.Common.Features.Credentials.Domain
{
    public interface ICredentialDto
    {
        Guid? ReferenceId { get; set; }
        string Number { get; set; }
        CredentialType Type { get; set; }
        Ownership Ownership { get; set; }
        List<CredentialDataElementDto> Elements { get; set; }
    }
}
