namespace GarviRex.Common.Unified.Features.Mdl
{
    /// <summary>
    /// Represents the overall type of operation performed to be used in the
    /// transaction log for mDL auditing.
    /// </summary>
    public enum MdlUsageType 
    {
        /// <summary>
        /// The user has scanned the QR code on the device to verify the mDL.
        /// </summary>
        Scan = 0,

        /// <summary>
        /// The user has USB'ed the mDL over to a secure device to verfiy the mDL.
        /// </summary>
        Download = 1,

        /// <summary>
        /// The user has air-dropped the mDL over to a secure device to verify the mDL.
        /// </summary>
        Transfer = 2
    }
}
