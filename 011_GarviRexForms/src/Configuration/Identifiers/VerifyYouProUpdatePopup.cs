/*
 * Holds the single identifier string for the VerifyYou Pro update popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class VerifyYouProUpdatePopup
    {
        public const string Id = "verifyYouProUpdatePopup";
    }
}
