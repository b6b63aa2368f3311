namespace GarviRex.Common.Unified.Features.Credentials
{
    /// <summary>
    /// None is 0, so a default or missing value means no action is needed.
    /// </summary>
    public enum CredentialAction
    {
        /// <summary>
        /// No action is needed.
        /// </summary>
        None,
        /// <summary>
        /// A credential needs to be updated (should call Renew).
        /// </summary>
        Update,
        /// <summary>
        /// A credential needs to be disassociated (should call Disassociate).
        /// </summary>
        Disassociate
    }
}
