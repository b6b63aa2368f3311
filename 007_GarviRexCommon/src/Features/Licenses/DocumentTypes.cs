/*
 * Maps license document codes to a credential type and a rendering orientation for later lookup.
 */
using System.Collections.Generic;
using GarviRex.Common.Features.Rendering;

namespace GarviRex.Common.Features.Licenses
{
    public static class DocumentTypes
    {
        #region Fields

        /// <summary>
        /// Keys are case-sensitive, and the indexer throws KeyNotFoundException for an unlisted
        /// code. "CODL_V" gives CDL and Portrait. Most _H keys map to Landscape and _V keys to
        /// Portrait, but PEID_H maps to Portrait like PEID_V. Adding a document style means adding
        /// its _H and _V entries here.
        /// </summary>
        public static readonly Dictionary<string, DornetoCredential> CredentialTypes =
            new Dictionary<string, DornetoCredential>
            {
                {"PEDL_H", new DornetoCredential(DornetoCredentialType.DriverLicense, Orientation.Landscape)},
                {"PEDL_V", new DornetoCredential(DornetoCredentialType.DriverLicense, Orientation.Portrait)},
                {"CODL_H", new DornetoCredential(DornetoCredentialType.CDL, Orientation.Landscape)},
                {"CODL_V", new DornetoCredential(DornetoCredentialType.CDL, Orientation.Portrait)},
                {"CHDL_H", new DornetoCredential(DornetoCredentialType.ChauffeurLicense, Orientation.Landscape)},
                {"CHDL_V", new DornetoCredential(DornetoCredentialType.ChauffeurLicense, Orientation.Portrait)},
                {"PEID_H", new DornetoCredential(DornetoCredentialType.IdentificationCard, Orientation.Portrait)},
                {"PEID_V", new DornetoCredential(DornetoCredentialType.IdentificationCard, Orientation.Portrait)},
                {"TPDL_H", new DornetoCredential(DornetoCredentialType.TemporaryInstructionalPermit, Orientation.Landscape)},
                {"TPDL_V", new DornetoCredential(DornetoCredentialType.TemporaryInstructionalPermit, Orientation.Portrait)},
            };

        #endregion
    }
}
