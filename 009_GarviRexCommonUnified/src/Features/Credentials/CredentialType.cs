/*
 * Lists credential kinds. Each kind can carry a System.ComponentModel Description attribute that
 * holds its display text.
 */
using System.ComponentModel;

namespace GarviRex.Common.Unified.Features.Credentials
{
    /// <summary>
    /// The type of credential.
    /// </summary>
    public enum CredentialType
    {
        [Description("Driver's License")]
        LADriverLicense,

        [Description("SMART Health Card")]
        LAHealthCard,

        [Description("Wildlife and Fisheries Licenses")]
        LAWildlifeAndFisheriesLicenses,

        [Description("Vehicle Registration Certificate")]
        LAVehicleRegistrationCertificate,

        [Description("Concealed Carry Permit")]
        LAConcealedCarryPermit,

        [Description("ISO mDL")]
        LAmDL,

        /// <summary>
        /// LAMedicaidCard has no Description attribute, so code that reads the attribute finds none
        /// for this member.
        /// </summary>
        LAMedicaidCard
    }

}
