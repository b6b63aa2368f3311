/*
 * Identifier and unlink label for the unlink popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class UnlinkPopup : BasePopup
    {
        public const string Id = "logoutPopup";
        public const string Unlink = "Unlink";
    }
}
