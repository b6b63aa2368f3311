/*
 * Lists the display states of the concealed carry details page, from normal content through
 * connectivity, provisioning, server and removal errors.
 */
namespace GarviRex.Forms.Features.ConcealedCarryPermit.Pages.Details
{
    public enum ConcealedCarryPageState
    {
        Okay,
        Empty,
        NoLicense,
        NoInternet,
        ProvisionError,
        EmptyNoInternet,
        NotFound,
        ServerError,
        Removed,
    }
}
