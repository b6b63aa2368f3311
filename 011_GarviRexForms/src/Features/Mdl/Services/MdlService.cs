/*
 * Builds credential-service requests for the driver's licence from the mdl models and returns
 * their results. Key challenge requests copy two fields from the model and return the service's
 * response as it comes. Provisioning packs the challenge id and key verification into named data
 * elements, then converts the returned credential through the mapper service.
 */
using System.Threading.Tasks;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Forms.Credentials.Network;
using GarviRex.Forms.Credentials.Services;
using GarviRex.Forms.Features.Mdl.Models;

namespace GarviRex.Forms.Features.Mdl.Services
{
    /// <summary>
    /// Wraps the credential service for the mobile driver's licence, always tagging requests with
    /// CredentialType.LAmDL.
    /// </summary>
    public class MdlService : IMdlService
    {
        private readonly IMdlMapperService mdlMapperService;
        private readonly ICredentialService credentialService;

        public MdlService(IMdlMapperService mdlMapperService, ICredentialService credentialService)
        {
            this.mdlMapperService = mdlMapperService;
            this.credentialService = credentialService;
        }

        /// <summary>
        /// Only KeyAgreementAllowed and the COSE device key come from the model; the response is
        /// not mapped.
        /// </summary>
        public async Task<CredentialDeviceKeyChallengeResponseDto> GetDeviceKeyChallenge(RequestConfig config, MdlKeyChallengeModel provisionModel)
        {
            return await credentialService.GetDeviceKeyChallenge(config, new CredentialDeviceKeyChallengeRequestDto
            {
                Type = CredentialType.LAmDL,
                KeyAgreementAllowed = provisionModel.KeyAgreementAllowed,
                DeviceKeyBase64CoseKey = provisionModel.DeviceKeyBase64CoseKey
            });
        }

        public async Task<MdlProvision> Provision(RequestConfig config, MdlProvisionModel model)
        {
            // Ownership is fixed to Self, and the licence number goes in Number rather than in an
            // element.
            var provision = await credentialService.Provision(config, new ProvisionCredentialDto
            {
                Type = CredentialType.LAmDL,
                Ownership = Ownership.Self,
                Number = model.DriversLicenseNumber,
                Elements = new System.Collections.Generic.List<CredentialDataElementDto>
                {
                    new CredentialDataElementDto
                    {
                        // nameof yields the literal names "ChallengeId" and
                        // "KeyVerificationBase64", so renaming those model properties changes what
                        // is sent; "D" formats the Guid as hyphenated digits without braces.
                        Name = nameof(model.ChallengeId),
                        Type = CredentialDataElementType.String,
                        Value = model.ChallengeId.ToString("D")
                    },
                    new CredentialDataElementDto
                    {
                        Name = nameof(model.KeyVerificationBase64),
                        Type = CredentialDataElementType.BinaryBase64,
                        Value = model.KeyVerificationBase64
                    }
                }
            });

            // A null provision skips mapping, so the caller receives null rather than a mapped
            // object.
            if (provision == null)
            {
                return null;
            }

            var result = mdlMapperService.MapCredentialToMdl(provision);

            return result;
        }
    }
}
