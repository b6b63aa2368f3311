/*
 * Provisioning input with the same four members that ICredentialDto declares, but without status
 * or elements.
 */
using System;

namespace GarviRex.Common.Unified.Features.Credentials
{
    public interface IProvisionDto
    {
        #region IProvisionDto Members

        Guid? ReferenceId { get; set; }
        string Number { get; set; }
        CredentialType Type { get; set; }
        Ownership Ownership { get; set; }
        #endregion
    }
}
