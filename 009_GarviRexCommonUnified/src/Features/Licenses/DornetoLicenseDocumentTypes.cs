/*
 * Maps ten document-type codes to a credential type and an orientation. Each code is a string
 * constant whose value, through nameof, equals its own name, so PEDL_H holds "PEDL_H". The
 * CredentialTypes dictionary is keyed by these same strings, which is how a code resolves to a
 * DornetoCredential.
 */
using System.Collections.Generic;
using GarviRex.Common.Unified.Features.Rendering;

namespace GarviRex.Common.Unified.Features.Licenses
{
    public static class DornetoLicenseDocumentTypes
    {
        //DL Horizontal and Vertical
        public const string PEDL_H = nameof(PEDL_H);
        public const string PEDL_V = nameof(PEDL_V);

        //Commercial DL Horizontal and Vertical
        public const string CODL_H = nameof(CODL_H);
        public const string CODL_V = nameof(CODL_V);

        //Chauffer DL Horizontal and Vertical
        public const string CHDL_H = nameof(CHDL_H);
        public const string CHDL_V = nameof(CHDL_V);

        //Identification Card Horizontal and Vertical
        public const string PEID_H = nameof(PEID_H);
        public const string PEID_V = nameof(PEID_V);

        //Temporary Instructional Permit Horizontal and Vertical
        public const string TPDL_H = nameof(TPDL_H);
        public const string TPDL_V = nameof(TPDL_V);
        
        /// <summary>
        /// Lookups use the default comparer, so keys match exactly and case-sensitively, and
        /// "pedl_h" is not found. The indexer throws KeyNotFoundException for an unknown code,
        /// while TryGetValue returns false. Each key holds one shared DornetoCredential instance,
        /// so changing its settable properties changes what every later lookup of that key returns.
        /// </summary>
        public static readonly Dictionary<string, DornetoCredential> CredentialTypes =
            new Dictionary<string, DornetoCredential>
            {
                { PEDL_H, new DornetoCredential(DornetoCredentialType.DriverLicense, Orientation.Landscape) },
                { PEDL_V, new DornetoCredential(DornetoCredentialType.DriverLicense, Orientation.Portrait) },

                { CODL_H, new DornetoCredential(DornetoCredentialType.CDL, Orientation.Landscape) },
                { CODL_V, new DornetoCredential(DornetoCredentialType.CDL, Orientation.Portrait) },

                { CHDL_H, new DornetoCredential(DornetoCredentialType.ChauffeurLicense, Orientation.Landscape) },
                { CHDL_V, new DornetoCredential(DornetoCredentialType.ChauffeurLicense, Orientation.Portrait) },

                //Identification Card has no landscape type
                { PEID_H, new DornetoCredential(DornetoCredentialType.IdentificationCard, Orientation.Portrait) },
                { PEID_V, new DornetoCredential(DornetoCredentialType.IdentificationCard, Orientation.Portrait) },

                { TPDL_H, new DornetoCredential(DornetoCredentialType.TemporaryInstructionalPermit, Orientation.Landscape) },
                { TPDL_V, new DornetoCredential(DornetoCredentialType.TemporaryInstructionalPermit, Orientation.Portrait) },
            };
    }
}
