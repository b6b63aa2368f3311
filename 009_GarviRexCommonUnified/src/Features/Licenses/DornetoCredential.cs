/*
 * Pairs a credential type with a rendering orientation; the constructor sets both, and the public
 * setters still let either change afterwards.
 */
using GarviRex.Common.Unified.Features.Rendering;

namespace GarviRex.Common.Unified.Features.Licenses
{
    public class DornetoCredential
    {
        public DornetoCredential(DornetoCredentialType credentialType, Orientation orientation)
        {
            CredentialType = credentialType;
            Orientation = orientation;
        }

        public DornetoCredentialType CredentialType { get; set; }
        public Orientation Orientation { get; set; }
    }
}
