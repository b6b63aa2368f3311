/*
 * Enumerates feature flags with explicit values 1 through 11. Each flag has a Description
 * attribute that explains it. No member is 0, so default(FeatureFlagType) matches no flag, and an
 * unset value cannot be mistaken for a real one.
 */
using System.ComponentModel;

namespace GarviRex.Common.Unified.Features.FeatureManagement
{
    public enum FeatureFlagType
    {
        /// <summary>
        /// The numbers are explicit, so reordering members leaves stored values unchanged. Keep
        /// existing numbers as they are, and give any new flag an unused number.
        /// </summary>
        [Description("If enabled, allows users to attempt to provision vehicle registrations")]
        VehicleRegistrations = 1,

        [Description("If enabled, allows users to attempt vehicle registration renewals")]
        VehicleRegistrationRenewals = 2,

        [Description("Determines if debug controller endpoints are enabled")]
        AllowDebugEndpoints = 3,

        [Description("If enabled, the mDL credential will be shown on the home screen in mobile app")]
        MdlCredential = 4,

        [Description("If enabled, the RALDEVIA Issuer's Status will be part of Diagnostics Ping All")]
        RaldeviaIssuerStatus = 5,

        [Description("If enabled, the mDL credentials can be provisioned from the mobile device")]
        MdlCredentialIssuance = 6,

        [Description("If enabled, users will be able to access the Developer settings and mDL logs on the mobile app")]
        MdlDeveloper = 7,

        [Description("If enabled, vehicle requests to get-all will perform a minimum client version check")]
        RequireClientVersion = 8,

        [Description("If enabled, the user may add and present the mDL")]
        LAMDL = 9,

        /// <summary>
        /// s24CustomMdl starts with a lowercase letter. Name-based lookups such as a case-sensitive
        /// Enum.Parse must use it exactly as written.
        /// </summary>
        [Description("If enabled, the mDL onboarding moves past its coming-soon step")]
        s24CustomMdl = 10,

        [Description("If enabled, the FaceTec status and version are shown in the mobile app settings")]
        FaceTec = 11
    }
}
