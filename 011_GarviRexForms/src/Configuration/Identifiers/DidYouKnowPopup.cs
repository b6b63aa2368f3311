/*
 * Holds the single identifier string used to refer to this popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class DidYouKnowPopup
    {
        public const string Id = "displayVerifyYouPopup";
    }
}
