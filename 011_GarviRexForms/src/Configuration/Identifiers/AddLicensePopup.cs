/*
 * Identifier string used to refer to the add license popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers;

public class AddLicensePopup : BasePopup
{
    public const string Id = "addLicensePopup";
}
