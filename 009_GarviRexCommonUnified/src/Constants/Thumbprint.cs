namespace GarviRex.Common.Unified.Constants
{
    /// <summary>
    /// Constants relating to the certificate thumbprints (fingerprints).
    /// </summary>
    public static class Thumbprint
    {
        /// <summary>
        /// The thumbprint of the sandbox and debug API key certificates.
        /// </summary>
        public const string ThumbprintKey = "916BFA7B34BABC82EC0F192CD1E2ED874942689E";
    }
}
