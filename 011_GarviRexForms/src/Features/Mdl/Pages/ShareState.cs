/*
 * Enumerates share states from Ready through Transferring to outcomes such as Failed or Expired.
 */
namespace GarviRex.Forms.Features.Mdl.Pages
{
    public enum ShareState
    {
        Ready,
        Listening,
        Transferring,
        Canceled,
        Completed,
        Closed,
        Failed,
        Expired,
    }
}
