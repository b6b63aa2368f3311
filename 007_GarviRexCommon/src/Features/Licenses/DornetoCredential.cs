/*
 * Pairs a credential type with an orientation. Both are set only in the constructor and are
 * read-only after that.
 */
using GarviRex.Common.Features.Rendering;

namespace GarviRex.Common.Features.Licenses
{
    public class DornetoCredential
    {
        public DornetoCredential(DornetoCredentialType credentialType, Orientation orientation)
        {
            this.CredentialType = credentialType;
            this.Orientation = orientation;
        }

        #region Properties

        public DornetoCredentialType CredentialType { get; }
        public Orientation Orientation { get; }

        #endregion
    }
}
