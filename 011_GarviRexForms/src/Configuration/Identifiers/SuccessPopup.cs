/*
 * Holds the single identifier string used for the success popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class SuccessPopup : BasePopup
    {
        public const string Id = "successPopup";
    }
}
