/*
 * Converts a cached credential model into an Iso18013 MdlProvision.
 */
using Common.Iso18013;
using GarviRex.Forms.Credentials.Domain;


namespace GarviRex.Forms.Features.Mdl.Services
{
    public interface IMdlMapperService
    {
        MdlProvision MapCredentialToMdl(CredentialCacheModel model);
    }
}
