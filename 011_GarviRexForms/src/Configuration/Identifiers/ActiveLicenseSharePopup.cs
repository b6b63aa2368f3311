/*
 * Identifier and dismiss label for the active license share popup.
 */
namespace GarviRex.Forms.Configuration.Identifiers;

public class ActiveLicenseSharePopup
{
    public const string Id = "activeLicenseSharePopup";
    public const string Dismiss = "Not Now";
}
