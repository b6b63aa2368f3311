/*
 * Declares the Refit HTTP client for the credential endpoints. Queries return ValidatedQueryResult
 * wrappers, while provision and delete return CommandResultBase results.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Credentials;
using Refit;
using Torvevik.Core.Common.Commands;
using GarviRex.Forms.Network;



namespace GarviRex.Forms.Credentials.Network
{
    public interface ICredentialApiClient : IApi
    {
        [Get("/credential/list")]
        Task<ValidatedQueryResult<List<CredentialListItemDto>>> GetCredentialList();

        /// <summary>
        /// Route placeholders are filled from parameters with matching names, so renaming id or
        /// type changes the URL that is built.
        /// </summary>
        [Get("/credential/{type}/{id}")]
        Task<ValidatedQueryResult<CredentialDto>> GetCredential(Guid id, CredentialType type);

        [Get("/credential/getall/{type}")]
        Task<ValidatedQueryResult<CredentialDto>> GetAllCredentialsByType(CredentialType type);

        [Get("/credential/status/{type}/{id}")]
        Task<ValidatedQueryResult<List<CredentialDataElementDto>>> GetCredentialStatus(Guid id, CredentialType type);

        /// <summary>
        /// The last route segment is read from the dto's Type property.
        /// </summary>
        [Post("/credential/search/{dto.Type}")]
        Task<ValidatedQueryResult<CredentialDto>> SearchCredential(ProvisionCredentialDto dto);

        [Post("/credential/provision/{dto.Type}")]
        Task<CommandResultBase<CredentialDto>> ProvisionCredential(ProvisionCredentialDto dto);

        /// <summary>
        /// The result carries a bool payload inside the command result.
        /// </summary>
        [Delete("/credential/delete/{type}/{id}")]
        Task<CommandResultBase<bool>> DeleteCredential(Guid id, CredentialType type);
    }
}
