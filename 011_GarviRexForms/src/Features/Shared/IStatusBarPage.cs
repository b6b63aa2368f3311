/*
 * Lets a page report, through a read-only property, whether the status bar should be hidden.
 */
namespace GarviRex.Forms.Features.Shared
{
    public interface IStatusBarPage
    {
        bool IsStatusBarHidden { get; }
    }
}
