/*
 * Identifier for the error popup plus its Oops caption text.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class ErrorPopup : BasePopup
    {
        public const string Id = "errorPopupOops";
        public const string Oops = "Oops";
    }
}
