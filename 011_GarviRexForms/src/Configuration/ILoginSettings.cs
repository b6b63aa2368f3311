/*
 * Contract for stored login settings: a keep-logged-in flag and an email address.
 */
namespace GarviRex.Forms.Configuration
{
    public interface ILoginSettings
    {
        bool KeepLoggedIn { get; set; }

        string EmailAddress { get; set; }
    }
}
