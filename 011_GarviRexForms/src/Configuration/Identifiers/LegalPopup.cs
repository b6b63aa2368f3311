/*
 * Holds the single identifier string used for the legal popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class LegalPopup
    {
        public const string Id = "legalPopup";
    }
}
