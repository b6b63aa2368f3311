/*
 * Identifier strings for the cancel, submit and upload buttons of the vehicle registration support
 * request page.
 */
namespace GarviRex.Forms.Configuration.Identifiers
{
    public static class VehicleRegistrationSupportRequestPage
    {
        public const string CancelButton = "btnCancel";
        public const string SubmitButton = "btnSubmit";
        public const string UploadButton = "btnUpload";
    }
}
