/*
 * Carries the user and license ids, the IsMdlAllowed flag and the renderer data for an MDL license
 * request.
 */
using GarviRex.Common.Unified.Features.Licenses;

namespace GarviRex.Common.Unified.Features.Mdl
{
    public class MdlLicenseRequestContract
    {
        public int UserId { get; set; }
        public int LicenseId { get; set; }
        public bool IsMdlAllowed { get; set; }
        public LicenseRendererContract LicenseRendererContract { get; set; }
    }
}
