/*
 * Identifier and dismiss label for the remember me popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public class RememberMePopup
    {
        public const string Id = "rememberMePopp";
        public const string Dismiss = "No";
    }
}
