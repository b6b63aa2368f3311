namespace GarviRex.Common.Unified.Features.VerifyYou
{
    /// <summary>
    /// Data contract represents encoded message.
    /// </summary>
    public class EncodedVerifyYouMessage
    {
        /// <summary>
        /// Gets or sets error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether on exceptional case.
        /// </summary>
        public bool ExceptionalCase { get; set; }

        /// <summary>
        /// Gets or sets encoded value.
        /// </summary>
        public string EncodedValue { get; set; }
    }
}
